using UnityEngine;

public class MoveUp : MonoBehaviour
{
    public float moveSpeed = 5.0f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        // A negative speed moves down; TileManager gives throws -15 so they fall.
        transform.Translate(Vector3.up * moveSpeed * Time.fixedDeltaTime);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Throws"))
        {
            Destroy(other.gameObject);
        }
    }
}
