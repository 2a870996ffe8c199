/*
 * Keeps the AI car controller off for two seconds after load, then from five seconds on resets its
 * top speed at random every timeToUpdate seconds.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RandomBehaviour:MonoBehaviour
{
    public float timeToUpdate; //--* how often should active the ai
    RCC_AICarController currentController;
    Behaviour com;

    void Awake()
    {
        com = GetComponent<RCC_AICarController>();
        com.enabled = false;
        currentController = GetComponent<RCC_AICarController>();
        Invoke("Active", 2);
        InvokeRepeating("RandomSpeed", 5, timeToUpdate);
    }

    void Active()
    {
        com.enabled = true;
    }

    void RandomSpeed()
    {
        // The integer overload gives 10 to 44, never 45.
        currentController.maximumSpeed = UnityEngine.Random.Range(10, 45);
    }
}
