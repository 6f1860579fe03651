/*
 * Spawns one randomly chosen obstacle prefab at each score milestone. Start sets the milestone
 * counter i to 1 and finds the GameManager on the object named GameManeger; Update compares the
 * rounded score with 20 times i each frame and, on a match, advances i and instantiates one of 27
 * prefabs at x = 13 with a random height. GameManager reads the same i to decide when to raise
 * speed. A separate coroutine can spawn Obje10 on a timer until the ship dies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class SpawnerObje : MonoBehaviour
{
    public ShipMovement ShipScript;
    GameManager gameManager;

    /// <summary>
    /// Last random pick, from 1 to 27, selecting the prefab branch.
    /// </summary>
    public int sayi;
    /// <summary>
    /// Milestone counter: the next spawn happens when the rounded score equals 20 * i; GameManager
    /// reads it too.
    /// </summary>
    public int i;
    /// <summary>
    /// Prefabs picked by sayi; each value 1 to 27 maps to the field with that number.
    /// </summary>
    public GameObject Obje1;
    public GameObject Obje2;
    public GameObject Obje3;
    public GameObject Obje4;
    public GameObject Obje5;
    public GameObject Obje6;
    public GameObject Obje7;
    public GameObject Obje8;
    public GameObject Obje9;
    public GameObject Obje10;
    public GameObject Obje11;
    public GameObject Obje12;
    public GameObject Obje13;
    public GameObject Obje14;
    public GameObject Obje15;
    public GameObject Obje16;
    public GameObject Obje17;
    public GameObject Obje18;
    public GameObject Obje19;
    public GameObject Obje20;
    public GameObject Obje21;
    public GameObject Obje22;
    public GameObject Obje23;
    public GameObject Obje24;
    public GameObject Obje25;
    public GameObject Obje26;
    public GameObject Obje27;

    /// <summary>
    /// Spawn y is drawn between -height and height.
    /// </summary>
    public float height;
    public float time;

    // Start is called before the first frame update
    void Start()
    {
        // Starts at 1 so the first spawn comes at a rounded score of 20.
        i = 1;
        // Requires an object named exactly GameManeger holding a GameManager in the scene; Update
        // reads its score.
        gameManager = GameObject.Find("GameManeger").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // Exact integer match, so the spawn fires on the first frame the rounded score reaches the
        // milestone, e.g. with i = 2 once score reaches 39.5.
        if ( Mathf.RoundToInt(gameManager.score) == 20 * i )
        {

            // Advancing i at once moves the target to the next multiple of 20, so the roughly 1.1
            // seconds the rounded score stays at this value give one spawn, not one per frame.
            i++;

            // Integer Random.Range excludes its maximum, so this yields 1 through 27 with equal
            // chance, one per prefab.
            sayi = Random.Range(1, 28);

            // Each branch instantiates its matching prefab at x = 13, a random y and identity
            // rotation.
            if (sayi == 1)
            {
                Instantiate(Obje1, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 2)
            {
                Instantiate(Obje2, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 3)
            {
                Instantiate(Obje3, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 4)
            {
                Instantiate(Obje4, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 5)
            {
                Instantiate(Obje5, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 6)
            {
                Instantiate(Obje6, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 7)
            {
                Instantiate(Obje7, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 8)
            {
                Instantiate(Obje8, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 9)
            {
                Instantiate(Obje9, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 10)
            {
                Instantiate(Obje10, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 11)
            {
                Instantiate(Obje11, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 12)
            {
                Instantiate(Obje12, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 13)
            {
                Instantiate(Obje13, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 14)
            {
                Instantiate(Obje14, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 15)
            {
                Instantiate(Obje15, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 16)
            {
                Instantiate(Obje16, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 17)
            {
                Instantiate(Obje17, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 18)
            {
                Instantiate(Obje18, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 19)
            {
                Instantiate(Obje19, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 20)
            {
                Instantiate(Obje20, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 21)
            {
                Instantiate(Obje21, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 22)
            {
                Instantiate(Obje22, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 23)
            {
                Instantiate(Obje23, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 24)
            {
                Instantiate(Obje24, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 25)
            {
                Instantiate(Obje25, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 26)
            {
                Instantiate(Obje26, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

            else if (sayi == 27)
            {
                // Last branch; with sayi limited to 1 through 27, exactly one branch runs per
                // milestone.
                Instantiate(Obje27, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            }

        }
       
       
    }


    /// <summary>
    /// Spawns Obje10 every time seconds until the ship is dead; the check runs only after each
    /// wait, and after death the zero time scale keeps the scaled wait from finishing.
    /// </summary>
    public IEnumerator SpawnObject(float time)
    {
        while (!ShipScript.isDead)
        {
            Instantiate(Obje10, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            yield return new WaitForSeconds(time);
        }

    }
}
