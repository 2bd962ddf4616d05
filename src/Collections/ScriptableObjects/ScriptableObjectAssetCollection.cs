/*
 * Creatable asset holding named ScriptableObject references, second in its create-menu group, with
 * behaviour inherited from the generic base.
 */
using UnityEngine;

namespace Mosaic.Assets.Runtime.Collections.ScriptableObjects
{
    [CreateAssetMenu(menuName = "Mosaic/Assets/Scriptable Object Asset Collection", 
        fileName = "New Scriptable Object Asset Collection", order = 1)]
    public class ScriptableObjectAssetCollection : AssetCollectionScriptableObject<ScriptableObject>
    {
        
    }
}
