using UnityEngine;

/// <summary>
/// Scrolls a background piece left at a constant speed and removes it after a fixed lifetime.
/// </summary>
public class BackgroundMovement : MonoBehaviour
{
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        // Destroyed 85 seconds after spawning.
        Destroy(gameObject, 85);    
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += Vector3.left * speed * Time.deltaTime;
    }
}
