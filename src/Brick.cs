/*
 * Counts ball collisions down from the serialized hit points. At zero it adds ten points, removes
 * the brick and spawns a particle burst that lasts one second.
 */
using UnityEngine;



public class Brick : MonoBehaviour
{
    [SerializeField] private int hitPoints = 1;
    [SerializeField] private ParticleSystem myEffect;
    private GameManager gameManager;

    void Awake()
    {
        gameManager = FindObjectOfType<GameManager>();
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ball"))
        {
            hitPoints -= 1;

            if (hitPoints <= 0)
            {
                gameManager.updateScore(10);
                // Destroy is deferred to the end of the frame, so playEffect can still read this
                // brick's position.
                Destroy(gameObject);
                playEffect();
                
                
            }
        }
    }

    void playEffect()
    {
        ParticleSystem effect = Instantiate(myEffect, transform.position, Quaternion.identity);
        effect.Play();
        Destroy(effect.gameObject, 1f);
    }
}
