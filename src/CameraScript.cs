using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public GameObject target;
    public GameObject Cameraf;
    public GameObject Camerad;
    public float cameraSpeed;
    Vector3 offsetf;
    Vector3 offsetd;

    /// <summary>
    /// Camera offsets are captured once from the scene layout, so moving the cameras in the editor
    /// changes the follow distance and overhead height.
    /// </summary>
    void Start()
    {
        offsetf = target.transform.position - Cameraf.transform.position;
        // The overhead offset points from player to camera and is scaled by 1.5, so a camera
        // placed 10 units above starts 15 units above.
        offsetd = (Camerad.transform.position - target.transform.position) * 1.5f;
        // Every start resets the mode to the follow camera, whatever was saved before.
        PlayerPrefs.SetFloat("DungeonCrawlerCamera", 0);
        PlayerPrefs.SetFloat("FollowCamera", 1);
        //turn on first person camera
        Cameraf.GetComponent<Camera>().enabled = true;
        //turn off top down camera
        Camerad.GetComponent<Camera>().enabled = false;
        //turn on first person audio listener
        Cameraf.GetComponent<AudioListener>().enabled = true;
        //turn of top down audio listener
        Camerad.GetComponent<AudioListener>().enabled = false;
    }
    void Update()
    {
        //top down camera
        if (Input.GetKeyDown(KeyCode.O))
        {
            // Both preference keys are written so exactly one reads 1; LateUpdate and
            // WalkingScript only check the dungeon key.
            PlayerPrefs.SetFloat("DungeonCrawlerCamera", 1);
            PlayerPrefs.SetFloat("FollowCamera", 0);
            //turn off first person camera
            Cameraf.GetComponent<Camera>().enabled = false;
            //turn on top down camera
            Camerad.GetComponent<Camera>().enabled = true;
            //turn on top down audio listener
            Camerad.GetComponent<AudioListener>().enabled = true;
            //turn of first person audio listener
            Cameraf.GetComponent<AudioListener>().enabled = false;
        }
        //follow camera
        else if (Input.GetKeyDown(KeyCode.P))
        {
            PlayerPrefs.SetFloat("FollowCamera", 1);
            PlayerPrefs.SetFloat("DungeonCrawlerCamera", 0);
            //turn on first person camera
            Cameraf.GetComponent<Camera>().enabled = true;
            //turn off top down camera
            Camerad.GetComponent<Camera>().enabled = false;
            //turn off top down audio listener
            Camerad.GetComponent<AudioListener>().enabled = false;
            //turn on first person audio listener
            Cameraf.GetComponent<AudioListener>().enabled = true;
        }
    }
    void LateUpdate()
    {
        //Dungeon Crawler camera
        if (PlayerPrefs.GetFloat("DungeonCrawlerCamera") == 1)
        {
            Vector3 cameraLockPositionOffset = target.transform.position + offsetd;
            // The overhead camera snaps straight to the locked position every frame.
            Camerad.transform.position = cameraLockPositionOffset;
            Camerad.transform.LookAt(target.transform);
        }
        //First-Person camera
        else
        {
            float currentAngle = Cameraf.transform.eulerAngles.y;
            float desiredAngle = target.transform.eulerAngles.y;
            // LerpAngle takes the short way around, so turning from 350 to 10 degrees sweeps 20
            // degrees rather than 340.
            float angle = Mathf.LerpAngle(currentAngle, desiredAngle, Time.deltaTime * cameraSpeed);
            Quaternion rotation = Quaternion.Euler(0, angle, 0);
            // Rotating the stored offset by the smoothed yaw keeps the camera behind the player as
            // it turns.
            Cameraf.transform.position = target.transform.position - (rotation * offsetf);
            Cameraf.transform.LookAt(target.transform);
        }
    }
}
