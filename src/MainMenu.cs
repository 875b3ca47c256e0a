/*
 * Loads the gamePlay scene whenever StartGame is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MainMenu : MonoBehaviour
{
    public void StartGame()
    {
        SceneManager.LoadScene("gamePlay");
    }
   
    }
