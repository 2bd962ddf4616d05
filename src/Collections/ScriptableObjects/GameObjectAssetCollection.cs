/*
 * Creatable asset holding named GameObject references; all behaviour comes from the generic
 * collection base class.
 */
using UnityEngine;

namespace Mosaic.Assets.Runtime.Collections.ScriptableObjects
{
    [CreateAssetMenu(menuName = "Mosaic/Assets/Game Object Asset Collection", 
        fileName = "New Game Object Asset Collection", order = 0)]
    public class GameObjectAssetCollection : AssetCollectionScriptableObject<GameObject>
    {
    
    }
}
