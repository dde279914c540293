/*
 * Checks the order in which the player steps on floor buttons against a solution list of button
 * indices. A correct next button lights up and counts as a step; a wrong button that is not lit
 * turns all lights off and restarts from the first step. When every step is done, the buttons
 * blink and movingObject's MoveBehavior is allowed to move.
 */
using UnityEngine;
using System.Collections;

public class FloorButtonPuzzle : MonoBehaviour
{
    [SerializeField]
    private GameObject movingObject;
    [SerializeField]
    private GameObject[] floorButtons;
    [SerializeField]
    private int[] solution;
    private int expectedButtonIndex;
    private AudioSource buttonPressingSound;

	private void Start()
    {
        expectedButtonIndex = 0;
        buttonPressingSound = GetComponent<AudioSource>();
	}

    public void InformParent(GameObject floorButton)
    {
        // Once solved, the puzzle takes no more steps.
        if (expectedButtonIndex == solution.Length)
        {
            return;
        }

        // A button not in floorButtons gets -1, which matches no solution entry.
        int buttonIndex = GetButtonIndex(floorButton);

        // With solution {2, 0}, pressing button 2 lights it and moves the index to 1; pressing
        // button 1 next is wrong and unlit, so all lights go off and the index returns to 0.
        if(buttonIndex == solution[expectedButtonIndex])
        {
            floorButton.GetComponent<FloorButton>().SetPressed(true);

            expectedButtonIndex++;

            buttonPressingSound.Stop();
            buttonPressingSound.Play();

            if (expectedButtonIndex == solution.Length)
            {
                StartCoroutine(PuzzleSolved());
            }
        }
        else if(!floorButton.GetComponent<FloorButton>().isPressed)
        {
            // Stepping again on a button that is already lit changes nothing, so the player can
            // walk back over correct buttons.
            EnableButtons(false);
            expectedButtonIndex = 0;
        }
    }

    /// <summary>
    /// Blinks all buttons off, on, off, on and off over 1.5 seconds in total, then sets canMove on
    /// movingObject's MoveBehavior.
    /// </summary>
    public IEnumerator PuzzleSolved()
    {
        yield return new WaitForSeconds(0.5f);
        EnableButtons(false);
        yield return new WaitForSeconds(0.25f);
        EnableButtons(true);
        yield return new WaitForSeconds(0.25f);
        EnableButtons(false);
        yield return new WaitForSeconds(0.25f);
        EnableButtons(true);
        yield return new WaitForSeconds(0.25f);
        EnableButtons(false);
        movingObject.GetComponent<MoveBehavior>().canMove = true;
    }

    private int GetButtonIndex(GameObject floorButton)
    {
        for (int i = 0; i < floorButtons.Length; i++)
        {
            if(floorButton == floorButtons[i])
            {
                return i;
            }
        }

        return -1;
    }

    private void EnableButtons(bool active)
    {
        for (int i = 0; i < floorButtons.Length; i++)
        {
            floorButtons[i].GetComponent<FloorButton>().SetPressed(active);
        }
    }
}
