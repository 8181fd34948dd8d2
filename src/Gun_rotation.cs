/*
 * Spins the object around its local Y axis at RotateSpeed degrees per second.
 */
using UnityEngine;

public class Gun_rotation: MonoBehaviour
{
    public float RotateSpeed = 25f;
    void Start()
    {
        
    }
    void Update()
    {
        transform.Rotate(0, RotateSpeed * Time.deltaTime, 0);
    }
    
    
}
