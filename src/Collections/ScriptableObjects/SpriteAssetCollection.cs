/*
 * Creatable asset holding named Sprite references, listed third in the create menu; behaviour
 * comes from the base.
 */
using UnityEngine;

namespace Mosaic.Assets.Runtime.Collections.ScriptableObjects
{
    [CreateAssetMenu(menuName = "Mosaic/Assets/Sprite Asset Collection", 
        fileName = "New Sprite Asset Collection", order = 2)]
    public class SpriteAssetCollection : AssetCollectionScriptableObject<Sprite>
    {
        
    }
}
