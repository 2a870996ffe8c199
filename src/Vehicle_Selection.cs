/*
 * Drives a car picker in which one animated card and one model per car share an index across
 * Car_For_Selection and CarsGameObject. Each step slides the current card to OutCanvas and the new
 * one to InCanvas over half a second. It also swaps which model is active and stores the index in
 * the data manager for other scripts.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Vehicle_Selection : MonoBehaviour
{
    public Button NextButton,PreviousButton;

    public List<GameObject>Car_For_Selection;  //To provide Animation
    public List<GameObject> CarsGameObject;

    int currentIndex;

    public Transform InCanvas,OutCanvas;


    void OnEnable()
    {
        // Starts from the stored choice, so both lists need an entry at that index.
        currentIndex = _DataManager.Instance.CurrentPlayerSelect;
        Car_For_Selection[currentIndex].transform.DOMove(InCanvas.transform.position, 0.5f);
        CarsGameObject[currentIndex].SetActive(true);
    }

    void OnDisable()
    {
        Car_For_Selection[currentIndex].transform.DOMove(OutCanvas.transform.position, 0.5f);
    }

    /// <summary>
    /// Hides the current model without moving its card, because OnDisable moves the card.
    /// </summary>
    public void SetActiveFalse()
    {
        CarsGameObject[currentIndex].SetActive(false);
    }

    public void Next_Button_Click()
    {
        // Stops at the end. For example, with 4 cars, index 3 ignores further presses.
        if (currentIndex == Car_For_Selection.Count - 1)
            return;
        PreviousButton.interactable = true;

        Car_For_Selection[currentIndex].transform.DOMove(OutCanvas.transform.position, 0.5f);
        CarsGameObject[currentIndex].SetActive(false);
        currentIndex++;
        Car_For_Selection[currentIndex].transform.DOMove(InCanvas.transform.position, 0.5f);
        CarsGameObject[currentIndex].SetActive(true);

        print("Current Index\t" + currentIndex);     
        _DataManager.Instance.CurrentPlayerSelect = currentIndex;
    }

    public void Previous_Button_Click()
    {
        if(currentIndex==0)
            return;
        NextButton.interactable = true;
        Car_For_Selection[currentIndex].transform.DOMove(OutCanvas.transform.position, 0.5f);
        CarsGameObject[currentIndex].SetActive(false);
        currentIndex--;
        Car_For_Selection[currentIndex].transform.DOMove(InCanvas.transform.position, 0.5f);
        CarsGameObject[currentIndex].SetActive(true);
        print("Current Index\t" + currentIndex);
        _DataManager.Instance.CurrentPlayerSelect = currentIndex;
    }
}
