using UnityEngine;

/// <summary>
/// Moves a meteor left at the shared game speed plus its own offset, so meteors speed up as the run
/// goes on.
/// </summary>
public class MeteorMovement : MonoBehaviour
{
    GameManager gameManager;

    public float deadTime;
    public float hız;
    public float eksik;


    // Start is called before the first frame update
    void Start()
    {
        // deadTime is set per prefab in the inspector.
        Destroy(gameObject, deadTime);
    }

    // Update is called once per frame
    void Update()
    {
        gameManager = GameObject.Find("GameManeger").GetComponent<GameManager>();
        // eksik is added to the shared speed.
        hız = gameManager.speed + eksik;
        transform.position += Vector3.left * hız * Time.deltaTime;
    }
}
