/*
 * Gathers movement, jump and up/down input from the keyboard, from CnControls on-screen controls,
 * or both, depending on controlType, and makes it available through one shared instance. In PC
 * mode the keys are polled every frame; the public click methods set the same flags from outside.
 * IsJump can be read only once: reading it clears the flag, so only one reader sees each jump.
 */
using UnityEngine;
using CnControls;

public class GeneralInputController : MonoBehaviour 
{
    public enum ControlType { Mobile, PC, Both, None }
    public static GeneralInputController Instance;
    [SerializeField]
    private GameObject mobileControlCanvas;

    private bool isJump;

    public ControlType controlType = ControlType.None;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // A second instance destroys its own game object and keeps the first as Instance.
            Destroy(gameObject);
        }

        // The mobile canvas is hidden for PC and None; Mobile and Both leave it as it is in the
        // scene.
        if (controlType == ControlType.PC || controlType == ControlType.None)
        {
            if(mobileControlCanvas != null)
            {
                mobileControlCanvas.SetActive(false);
            }
        }
    }

    private void Update()
    {
        // INPUT - PC
        if (controlType == ControlType.PC || controlType == ControlType.Both)
        {
            HorizontalInput = Input.GetAxis("Horizontal");
            VerticalInput = Input.GetAxis("Vertical");

        }

        // Jump and the R and F keys are polled only in PC mode; in Mobile and Both modes those
        // flags change only through the click methods.
        if (controlType == ControlType.PC)
        {
            // GetKeyDown is true only on the frame of the press, so each Update in PC mode also
            // clears a jump that has not been read.
            if (Input.GetKeyDown(KeyCode.Space))
            {
                isJump = true;
            }
            else
            {
                isJump = false;
            }

            if(Input.GetKey (KeyCode.R))
            {
                IsUp = true;
            }
            else
            {
                IsUp = false;
            }

            if (Input.GetKey(KeyCode.F))
            {
                IsDown = true;
            }
            else
            {
                IsDown = false;
            }
        }
        
        // INPUT - MOBILE
        if (controlType == ControlType.Mobile || controlType == ControlType.Both)
        {
            // With Both, the mobile axes are read after the keyboard ones and replace them every
            // frame.
            HorizontalInput = CnInputManager.GetAxis("Horizontal");
            VerticalInput = CnInputManager.GetAxis("Vertical");
        }
    }

    public float HorizontalInput
    {
        get;
        protected set;
    }

    public float VerticalInput
    {
        get;
        protected set;
    }

    /// <summary>
    /// Returns true once for each jump that was set and clears it, so a second read in the same
    /// frame returns false.
    /// </summary>
    public bool IsJump
    {
        get
        {
            if (isJump)
            {
                isJump = false;
                return true;
            }
            else
            {
                isJump = false;
                return isJump;
            }
        }
    }

    public bool IsUp
    {
        get;
        protected set;
    }

    public bool IsDown
    {
        get;
        protected set;
    }

    /// <summary>
    /// mobileControlCanvas must be assigned for this call to work.
    /// </summary>
    public void ActivateMobileControls(bool state)
    {
        mobileControlCanvas.SetActive(state);
    }

    /// <summary>
    /// In Mobile mode Update never touches isJump, so the flag stays set until IsJump reads it.
    /// </summary>
    public void OnJumpClickDown()
    {
        isJump = true;
    }

    /// <summary>
    /// IsUp stays true from this call until OnUpClickUp, unless PC-mode polling of R overwrites it
    /// first.
    /// </summary>
    public void OnUpClickDown()
    {
        IsUp = true;
    }

    public void OnUpClickUp()
    {
        IsUp = false;
    }

    public void OnDownClickDown()
    {
        IsDown = true;
    }

    public void OnDownClickUp()
    {
        IsDown = false;
    }
}
