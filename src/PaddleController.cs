/*
 * Moves the paddle sideways from input unless the game is over, keeping x between -7.5 and 7.5.
 */
using UnityEngine;
using DG.Tweening;
public class PaddleController : MonoBehaviour
{
    public float speed;
    private GameManager gameManager;

    void Awake()
    {
        gameManager = FindObjectOfType<GameManager>();
    }
    void Update()
    {
        if(gameManager.isGameOver == true)
        {
            return;
        }
        // Scaling by deltaTime makes speed units per second: speed 10 at full axis with 0.02 s
        // frames moves 0.2 units per frame.
        float moveHorizontal = Input.GetAxis("Horizontal") * speed * Time.deltaTime;
        transform.Translate(Vector2.right * moveHorizontal);

        float clampedPosition = Mathf.Clamp(transform.position.x, -7.5f, 7.5f);
        transform.position = new Vector2(clampedPosition, transform.position.y);
    }
}
