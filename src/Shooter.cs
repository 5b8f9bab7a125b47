using UnityEngine;

/// <summary>
/// Caches the sprite's half-extents; it has no per-frame behaviour.
/// </summary>
public class Shooter : MonoBehaviour
{
    Vector2 shooterSize;
    // Start is called before the first frame update
    void Start()
    {
        shooterSize = GetComponent<SpriteRenderer>().bounds.extents;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
