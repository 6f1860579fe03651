/*
 * Moves the ship on inverted vertical input along its own x axis; touching a DeathArea-tagged
 * collider sets isDead, polled by spawners, freezes time, pauses audio and shows the death screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShipMovement : MonoBehaviour
{
    public float velocity = 1f;
    public bool isDead;
    public Rigidbody2D rb2D;
    public GameObject DeathScreen;
    public int RubyScore;
    public Text RubyText;

    // Start is called before the first frame update
    void Start()
    {
        // Time scale is global, so a reload after death would otherwise stay frozen.
        Time.timeScale = 1f;
        RubyScore = 0;
    }

    // Update is called once per frame
    void Update()
    {
        RubyText.text = RubyScore.ToString();
        float move = Input.GetAxis("Vertical") * velocity * Time.deltaTime * -1;
        transform.Translate(move, 0, 0);
    }

  
        void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "DeathArea")
        {
            isDead = true;
            Time.timeScale = 0f;
            DeathScreen.SetActive(true);
            AudioListener.pause = true;
        }
    }
}
