using UnityEngine;

/// <summary>
/// Adds one to the ship's ruby count when the player touches this ruby.
/// </summary>
public class Ruby : MonoBehaviour
{
   
    void OnCollisionEnter2D(Collision2D collision)
    {
        // Only the object tagged Player counts, and it must have a ShipMovement component.
        if (collision.gameObject.tag.Equals("Player"))
        {
            collision.gameObject.GetComponent<ShipMovement>().RubyScore += 1;
            // Deactivating the ruby instead of destroying it hides it at once, so it cannot be
            // counted twice.
            gameObject.SetActive(false);
            
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
