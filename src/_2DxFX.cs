/*
 * Exposes one static flag, ActiveShadow, shared program-wide and initially true.
 */
using UnityEngine;
public class _2DxFX : MonoBehaviour
{
    public static bool ActiveShadow = true;
}
