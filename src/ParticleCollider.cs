/*
 * Holds one static flag that scripts share without needing an instance.
 */
using UnityEngine;

public class ParticleCollider : MonoBehaviour
{
    public static bool _ParticleCollider;
}
