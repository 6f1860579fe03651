using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns background pieces at x = distance and a random height every time seconds until the ship
/// dies.
/// </summary>
public class SpawnerBackground : MonoBehaviour
{
    public ShipMovement ShipScript;
    public GameObject Background;

    public float height;
    public float time;
    public float distance;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(SpawnObject(time));
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public IEnumerator SpawnObject(float time)
    {


        // isDead is checked only after each wait, and WaitForSeconds uses scaled time, so the loop
        // stays suspended while time is frozen.
        while (!ShipScript.isDead)
        {

            Instantiate(Background, new Vector3(distance, Random.Range(-height, height), 0), Quaternion.identity);
            yield return new WaitForSeconds(time);
        }

    }
}
