/*
 * Spawns MeteorOrta at x = 13 with a random y every time seconds while the ship lives; Bekle runs
 * alongside and only waits 30 unscaled seconds, so spawning starts immediately.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnerOrta : MonoBehaviour
{
    public ShipMovement ShipScript;
    public GameObject MeteorOrta;

    public float height;
    public float time;


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(SpawnObject(time));
        StartCoroutine(Bekle());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public IEnumerator SpawnObject(float time)
    {


        while (!ShipScript.isDead)
        {

            // The y is drawn between -height and height.
            Instantiate(MeteorOrta, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            yield return new WaitForSeconds(time);
        }

    }

    IEnumerator Bekle()
    {
        yield return new WaitForSecondsRealtime(30);
    }
}
