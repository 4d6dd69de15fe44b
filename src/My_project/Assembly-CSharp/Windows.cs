using UnityEngine;

public class Windows : MonoBehaviour
{
    private bool isPlayerHere;
    //Look for player on win
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isPlayerHere = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isPlayerHere = false;
        }
    }
    //If player win change tag of wall and block tile with code
    private void Update()
    {
        if (isPlayerHere)
        {
            // The tag and hidden mesh stay after the player leaves; exiting only stops this from
            // repeating.
            gameObject.tag = "Fine";
            // The first child must hold the MeshRenderer.
            transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
        }
    }
}
