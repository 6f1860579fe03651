using UnityEngine;


/// <summary>
/// Scrolls a ruby left and removes it after 40 seconds.
/// </summary>
public class RubyMovement : MonoBehaviour
{
    public float speed;
    public float hızlandırıcı;
    


    // Start is called before the first frame update
    void Start()
    {
        hızlandırıcı = 0;
        Destroy(gameObject, 40);
    }

    // Update is called once per frame
    void Update()
    {
        hızlandırıcı += 0;
       

        // speed grows each frame by hızlandırıcı, which starts at 0.
        speed += hızlandırıcı;
        transform.position += Vector3.left * speed * Time.deltaTime;
    }
}
