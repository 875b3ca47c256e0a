/*
 * Holds the ball on its start point until Space launches it upward. When it enters the bottom
 * boundary trigger, it returns to the start point and costs one life. Nothing runs once the game
 * manager reports game over.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallScripts : MonoBehaviour
{
    [SerializeField] private float force;
    [SerializeField] private bool InPlay = false;
    private GameManager gameManager;
    [SerializeField] private Transform ballStartTransform;

    private Rigidbody2D rb;
    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        gameManager = FindObjectOfType<GameManager>();
    }

    void Update()
    {
        if(gameManager.isGameOver == true)
        {
            return;
        }

        if(InPlay == false)
        {
            // Snapping the ball every frame before launch keeps it on the start point even if that
            // point moves.
            gameObject.transform.position = ballStartTransform.position;
        }

        if( Input.GetKeyDown(KeyCode.Space) && InPlay == false) 
        {
            InPlay = true;
            rb.AddForce(Vector2.up * force);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("BottomBoundary"))
        {
            InPlay = false;
            gameManager.updateLives(-1);
            // With velocity cleared, the next launch force acts on a ball at rest rather than
            // adding to its old speed.
            rb.linearVelocity = Vector2.zero;

        }
    }
}
