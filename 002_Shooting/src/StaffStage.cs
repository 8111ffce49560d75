using UnityEngine;

/// <summary>
/// 演职员表
/// </summary>
public class StaffStage : MonoBehaviour
{
    public GameObject EndObj;
    public GameObject ScoreSaverMenu;
    public GameObject ReplaySaverMenu;

    private bool Ended;

    // Update is called once per frame
    private void FixedUpdate()
    {
        // After the end is shown, input is ignored and the time scale stays as it was.
        if (Ended) return;
        
        // Held, not pressed this frame: a frame need not have a physics step.
        if (Input.GetButton("Pause"))
        {
            SetEnd();
            return;
        }

        // Holding Skip plays the credits at six times speed.
        if (Input.GetButton("Skip"))
            Time.timeScale = 6.0f;
        else
            Time.timeScale = 1.0f;
    }

    public void SetEnd()
    {
        EndObj.SetActive(true);
        Ended = true;
    }

}
