using UnityEngine;

/// <summary>
/// Same scrolling as BackgroundMovement, but with a shorter 45 second lifetime.
/// </summary>
public class BackgroundMovementAna : MonoBehaviour
{
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        // Destroyed 45 seconds after spawning.
        Destroy(gameObject, 45);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += Vector3.left * speed * Time.deltaTime;
    }
}
