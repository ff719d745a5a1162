/*
 * Reuses Displace's keyword toggling unchanged under a separate component type.
 */
using UnityEngine;


namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    [RequireComponent(typeof (WaterBase))]
    public class GerstnerDisplace : Displace
    {
    }
}
