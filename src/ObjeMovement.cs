using UnityEngine;

/// <summary>
/// Gives each object a random tilt and scrolls it left.
/// </summary>
public class ObjeMovement : MonoBehaviour
{
    public float speed;

    int acı;

    // Start is called before the first frame update
    void Start()
    {
        // The integer overload excludes 180, so the tilt is 0 to 179 degrees.
        acı = Random.Range(0, 180);
        transform.rotation = Quaternion.Euler(0, 0, acı);
        // Destroyed 55 seconds after spawning.
        Destroy(gameObject, 55);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += Vector3.left * speed * Time.deltaTime;
    }
}
