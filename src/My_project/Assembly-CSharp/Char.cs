/*
 * Steers the player sideways toward the last clicked point and handles its trigger hits. Update
 * reads stunControl, which the timer coroutine sets for the stun period. A hit by a "Throws"
 * object costs a life, or loads "Starting" when only one life remains. A "Broken" object adds five
 * points.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Char : MonoBehaviour
{
    private Vector3 pos;
    private bool stunControl = false;
    private bool screenControl = false;
    public Camera controller;
    public Text scoreText;
    private int score;
    public float moveSpeed = 5.0f;
    public int life;
    public Text lifeText;
    private void Start()
    {
        life = 5;
    }

    // Update is called once per frame
    void Update()
    {
        //Check game is not stun and not in pause
        if (!stunControl && Time.timeScale != 0)
        {
            //Move control
            if (Input.GetMouseButtonDown(0))
            {
                // pos keeps the clicked world point between frames, so the player goes on easing
                // toward it after the button is released.
                pos = controller.ScreenToWorldPoint(Input.mousePosition);
                // Clicks less than 20 units above the player, including any below it, turn
                // steering on; higher clicks turn it off.
                if (pos.y - transform.position.y < 20f)
                {
                    screenControl = true;
                }
                else
                {
                    screenControl = false;
                }
            }
            
            if (screenControl)
            {
                // The target x is clamped to the range -6 to 6.
                if (pos.x > 6)
                {
                    // Lerp closes a fraction of the gap each frame, e.g. 5 × 0.02 = 0.1 of it at
                    // 50 fps.
                    transform.position = Vector3.Lerp(transform.position, new Vector3(6, transform.position.y, transform.position.z), moveSpeed * Time.deltaTime);
                }
                else if(pos.x < -6)
                {
                    transform.position = Vector3.Lerp(transform.position, new Vector3(-6, transform.position.y, transform.position.z), moveSpeed * Time.deltaTime);
                }
                else
                {
                    transform.position = Vector3.Lerp(transform.position, new Vector3(pos.x, transform.position.y, transform.position.z), moveSpeed * Time.deltaTime);
                }
            }
        }
    }

    //Things that detector
    private void OnTriggerEnter(Collider other)
    {
        //If trigger tag throws
        if (other.gameObject.CompareTag("Throws"))
        {
            //Life count
            if(life > 1)
            {
                StartCoroutine(timer(1.0f));
                //Change life text
                lifeText.text = (life - 1).ToString();
                life--;
                Destroy(other.gameObject);
            }
            else
            {
                //Lose and stay door
                selectScene("Starting");
            }
        }
        //Add score and text
        if (other.gameObject.CompareTag("Broken"))
        {
            score += 5;
            scoreText.text = score.ToString();
        }
    }
    //select scene
    public void selectScene(string name)
    {
        SceneManager.LoadScene(name);
        // Resets timeScale so a scene loaded while paused does not start frozen.
        Time.timeScale = 1;
    }
    //Timer toggle method
    IEnumerator timer(float time)
    {
        stunControl = true;
        // Pointing pos at the player's own position keeps it still after the stun until the next
        // click.
        pos = transform.position;
        yield return new WaitForSeconds(time);
        stunControl = false;
    }
}
