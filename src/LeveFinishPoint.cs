/*
 * Ends a level when the player reaches this trigger. It records the next level as unlocked in
 * PlayerPrefs, fades a full-screen image to white with a completion message, and then loads the
 * MainMenu scene.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LeveFinishPoint : MonoBehaviour 
{
    [SerializeField]
    private int currentLevelIndex;

    private GameObject fadeImage;

    private void Awake()
    {
        fadeImage = GameObject.FindGameObjectWithTag("FadeImage");
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            StartCoroutine(LevelFinishCoroutine());
        }
    }

    private IEnumerator LevelFinishCoroutine()
    {
        // The stored number only increases here: finishing level 2 while 4 is already open leaves
        // 4, while finishing it with 2 open stores 3.
        if (PlayerPrefs.HasKey("OpenedLevelNumber"))
        {
            int openedLevelNum = PlayerPrefs.GetInt("OpenedLevelNumber");

            if(openedLevelNum <= currentLevelIndex)
            {
                PlayerPrefs.SetInt("OpenedLevelNumber", currentLevelIndex + 1);
            }
        }
        else
        {
            PlayerPrefs.SetInt("OpenedLevelNumber", currentLevelIndex + 1);
        }

        fadeImage.SetActive(true);
        // When currentLevelIndex is 4, the final message is shown instead.
        if (currentLevelIndex + 1 == 5)
        {
            fadeImage.GetComponentInChildren<Text>().text = "YOU ESCAPED\n" +
                                                            "ALL HOUSES COMLETED";
        }
        else
        {
            fadeImage.GetComponentInChildren<Text>().text = "YOU ESCAPED\n" +
                                                            "NEXT HOUSE OPENED";
        }
        fadeImage.GetComponentInChildren<Text>().fontSize = 50;
        // Black plus grey sums to (0.5, 0.5, 0.5, 2), mid grey with an alpha above 1.
        fadeImage.GetComponentInChildren<Text>().color = Color.black + Color.grey;
        Image image = fadeImage.GetComponent<Image>();

        // Each physics step moves the color 5% of the remaining way to white; starting from alpha
        // 0, alpha passes 0.99 after about 90 steps, near 1.8 seconds at the default 0.02 fixed
        // step.
        while(image.color.a <= 0.99f)
        {
            image.color = Color.LerpUnclamped(image.color, Color.white, 0.05f);

            yield return new WaitForFixedUpdate();
        }

        yield return new WaitForSeconds(1.0f);

        SceneManager.LoadScene("MainMenu");
        yield return null;
    }
}
