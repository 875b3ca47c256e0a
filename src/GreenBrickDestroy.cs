/*
 * With the default two hit points, the first ball hit scores five and swaps in the damaged sprite.
 * The second hit scores ten, destroys the brick and plays a particle effect for one second.
 */
using UnityEngine;


public class GreenBrickDestroy : MonoBehaviour
{
    [SerializeField] float hitPoints = 2;
    public ParticleSystem myEffect;
    [SerializeField] Sprite damagedSprite;
    private GameManager gameManager;
    
    public void Awake()
    {
        gameManager = FindObjectOfType<GameManager>();
    }
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.CompareTag("Ball"))
        {
            hitPoints -= 1;

            // The exact match means the damage step fires only on the hit that lands on 1, for
            // example going from 2 to 1.
            if(hitPoints == 1)
            {
                gameManager.updateScore(5);
                GetComponentInParent<SpriteRenderer>().sprite = damagedSprite; 
            }
            
            if(hitPoints <= 0)
            {
                
                gameManager.updateScore(10);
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
