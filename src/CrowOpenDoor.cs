/*
 * Switches a door between its open and close animation clips each time the player enters its
 * trigger, as long as CanBeOpen is true. num records which clip plays next.
 */
using UnityEngine;

public class CrowOpenDoor : MonoBehaviour
{
    Animation anim;
    /// <summary>
    /// 0 means the next entry plays the close clip and 1 the open clip.
    /// </summary>
    public int num = 0;

    //Animations
    public AnimationClip animationOpenClip;
    public AnimationClip animationCloseClip;

    string doorOpen = "door_open";
    string doorClose = "door_close";

    private bool canBeOpen = true;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animation>();
        // Plays the clip named door_close at start and moves num to 1, so the player's first entry
        // plays the open clip.
        if (num == 0)
        {
            anim.Play(doorClose);
            num++;
        }
    }

    public bool CanBeOpen { get => canBeOpen; set => canBeOpen = value; }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        print(other.tag);
        if (other.tag == "Player")
        {
            if (CanBeOpen == true)
            {

                if (num == 0)
                {
                    anim.clip = animationCloseClip;
                }
                else if (num == 1)
                {
                    anim.clip = animationOpenClip;
                }

                anim.Play();
                print("Ses Çal");

                // Wraps num: 1 becomes 2 and resets to 0, and 0 becomes 1, so entries alternate
                // between open and close.
                num++;
                if (num > 1)
                {
                    num = 0;
                }
            }
            else
            {
                print("Messaj kısmına kapının anahtarını bul' yazdırılacak.");
            }
        }
    }
}
