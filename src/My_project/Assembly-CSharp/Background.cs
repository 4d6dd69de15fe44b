using UnityEngine;

public class Background : MonoBehaviour
{
    public Sprite[] bgs;
    // Start is called before the first frame update
    void Start()
    {
        // Integer Random.Range excludes the max, so any sprite index can be picked; an empty array
        // throws here.
        gameObject.GetComponent<SpriteRenderer>().sprite = bgs[Random.Range(0, bgs.Length)];
    }
}
