/*
 * Sets the Animator's "forward" bool from arrow or WASD keys and turns the object according to the
 * "DungeonCrawlerCamera" PlayerPrefs value that CameraScript writes. When that value is 1, each
 * key eases the rotation toward a fixed world heading; otherwise the turn is taken relative to the
 * current facing. Only the first held key in the order up, down, left, right is handled each
 * frame. Collisions and controller hits with anything not tagged "floor" clear the bool.
 */
using UnityEngine;

public class WalkingScript : MonoBehaviour
{
    public float rotationSpeed;
    Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
    }
    void Update()
    {
        if(Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
        {
            anim.SetBool("forward", true);
            Quaternion directionFacing = transform.rotation;
            if (PlayerPrefs.GetFloat("DungeonCrawlerCamera") == 1)
            {
                Quaternion playerdirection = Quaternion.AngleAxis(0, Vector3.up);
                // The lerp factor is Time.deltaTime times rotationSpeed, so with 0.02 and 5 the
                // rotation covers a tenth of the remaining gap each frame and settles on the
                // heading gradually.
                transform.rotation = Quaternion.Lerp(directionFacing, playerdirection, Time.deltaTime * rotationSpeed);
            }
            else{
                // Assigning the same rotation leaves the facing unchanged.
                transform.rotation = directionFacing;
            }
        }
        else if(Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
        {
            anim.SetBool("forward", true);
            Quaternion directionFacing = transform.rotation;
            if (PlayerPrefs.GetFloat("DungeonCrawlerCamera") == 1)
            {
                Quaternion playerdirection = Quaternion.AngleAxis(180, Vector3.up);
                transform.rotation = Quaternion.Lerp(directionFacing, playerdirection, Time.deltaTime * rotationSpeed);
            }
            else{
                // The target is rebuilt from the current facing every frame, so it stays 180
                // degrees ahead and the object keeps turning while the key is held.
                Quaternion playerdirection = directionFacing * Quaternion.AngleAxis(180, Vector3.up);
                transform.rotation = Quaternion.Lerp(directionFacing, playerdirection, Time.deltaTime * rotationSpeed);
            }
        }
        else if(Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
        {
            anim.SetBool("forward", true);
            Quaternion directionFacing = transform.rotation;
            if (PlayerPrefs.GetFloat("DungeonCrawlerCamera") == 1)
            {
                Quaternion playerdirection = Quaternion.AngleAxis(-90, Vector3.up);
                transform.rotation = Quaternion.Lerp(directionFacing, playerdirection, Time.deltaTime * rotationSpeed);
            }
            else{
                Quaternion playerdirection = directionFacing * Quaternion.AngleAxis(-90, Vector3.up);
                transform.rotation = Quaternion.Lerp(directionFacing, playerdirection, Time.deltaTime * rotationSpeed);
            }
        }
        else if(Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
            anim.SetBool("forward", true);
            Quaternion directionFacing = transform.rotation;
            if (PlayerPrefs.GetFloat("DungeonCrawlerCamera") == 1)
            {
                Quaternion playerdirection = Quaternion.AngleAxis(90, Vector3.up);
                transform.rotation = Quaternion.Lerp(directionFacing, playerdirection, Time.deltaTime * rotationSpeed);
            }
            else{
                Quaternion playerdirection = directionFacing * Quaternion.AngleAxis(90, Vector3.up);
                transform.rotation = Quaternion.Lerp(directionFacing, playerdirection, Time.deltaTime * rotationSpeed);
            }
        }
        else
        {
            // With no movement key held, the flag is cleared.
            anim.SetBool("forward", false);        
        }    
    }
    void OnCollisionEnter(Collision collision)
    {
        anim.SetBool("forward", false);
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Hits with floor-tagged objects are ignored, so touching the ground does not clear the
        // flag.
        if (!hit.gameObject.CompareTag("floor"))
        {
            anim.SetBool("forward", false);
        }
    }
}
