/*
 * Game over panel that takes its button handlers from BaseUI; its own Start and FixedUpdate do
 * nothing.
 */
using UnityEngine;

public class GameOverUI : BaseUI{

    void Start()
    {
        
    }
    void FixedUpdate()
    {

    }
}
