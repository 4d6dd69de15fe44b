using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TileManager : MonoBehaviour
{
    private int tilesOnScreen = 5;
    /// <summary>
    /// The first tile sits at y -24 and each later one 8 higher; after Start, six tiles leave
    /// spawnY at 24.
    /// </summary>
    private float spawnY = -24f;
    private float tileLength = 8f;
    public GameObject[] throws;//Thrown object Array like ball,laser,feather etc
    public GameObject[] tiles;//Tile Array
    public GameObject platform;//Platform for check dynamic
    public float time = 0.0f;//its for dynamic game
    public float dif = 0.0f;//Diffucilty 
    private GameObject player;
    public bool mainScreen;//Active only in main screen
    private float timer = 5.0f;//Default throw time
    private bool throwControl = true;

    private List<GameObject> activeTiles;
    // Start is called before the first frame update
    void Start()
    {
        activeTiles = new List<GameObject>();
        player = GameObject.FindGameObjectWithTag("Player");

        SpawnTile(0);

        for (int i = 0; i < tilesOnScreen; i++)
        {
            SpawnTile(1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Spawn tile when player pass one of tiles
        if (player.transform.position.y > spawnY - (tilesOnScreen * tileLength))
        {
            // The integer range excludes 5, so tiles 1..4 are picked here; index 0 is only used
            // for the first tile.
            SpawnTile(Random.Range(1, 5));
            //Preatable delete tiles under the -8 unit
            if(player.transform.position.y > -8)
            {
                // The oldest tile goes first, so the list stays ordered by height.
                DeleteTile();
            }
        }
        //throw clones with timer method
        if (throwControl && throws.Length != 0)
        {
            // The coroutine clears throwControl before its first yield, so only one throw waits at
            // a time.
            StartCoroutine(spawnThrow(timer, -15f, 0));
        }
    }
    private void FixedUpdate()
    {
        time += Time.fixedDeltaTime;
        //Platform speed and throw speed dynamic according to difficulty and time
        if(time >= 5f && !mainScreen)
        {
            // Subtracting keeps the leftover time, so steps stay five seconds apart.
            time -= 5f;
            dif += 0.1f;
            //Diffucilty increases according to the time
            timer = (5f - (dif / 2)) < 1f ? 1f : 5f - (dif / 2);
            //Platform speed increases according to difficulty
            platform.GetComponent<MoveUp>().moveSpeed = 10f + dif;
        }
    }
    //Tile spawner method
    private void SpawnTile(int i = -1)
    {
        GameObject nextTile = Instantiate(tiles[i]);
        nextTile.transform.SetParent(transform);
        // Every tile shares z 12; only its height changes.
        nextTile.transform.position = (Vector3.up * spawnY) + (Vector3.forward * 12);
        spawnY += tileLength;
        activeTiles.Add(nextTile);
    }
    //Tile deleter method
    private void DeleteTile()
    {
        Destroy(activeTiles[0]);
        activeTiles.RemoveAt(0);
    }
    //Spawn throws randomly in certain time periods
    IEnumerator spawnThrow(float delay, float speed, int i = 0)
    {
        //Throw controller while waiting 
        throwControl = false;
        //Thhrow timer
        yield return new WaitForSeconds(delay);
        //New throw
        GameObject nextThrow = Instantiate(throws[i]);
        //Random throw location
        float xPos = Random.Range(-6, 6);
        //New throw position
        nextThrow.transform.position = new Vector3(xPos, spawnY, 2.91f);
        //New throw speed
        nextThrow.GetComponent<MoveUp>().moveSpeed = speed;
        //Throw controller active
        throwControl = true;
    }
}
