/*
 * When enabled, copies distance and height onto the main camera's RCCCarCamera; each frame stores
 * the rigidbody's speed, treating slow motion as zero.
 */
using UnityEngine;

public class RCCCarCameraConfig : MonoBehaviour{
    public float speed;
    private Rigidbody rb;
    public float distance = 10f;
    public float height = 5f;

    void OnEnable (){

        Camera mainCam = Camera.main;

        if (!mainCam)
            return;

        if (mainCam.GetComponent<RCCCarCamera>()){
            mainCam.GetComponent<RCCCarCamera>().distance = distance;
            mainCam.GetComponent<RCCCarCamera>().height = height;
        }

    }


    void Start (){
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update (){
        // At or below 0.5 (for example 0.3), speed reads 0, so small movement of a resting body
        // doesn't show.
        if (rb.velocity.magnitude > 0.5)
            speed = rb.velocity.magnitude;
        else
            speed = 0;
    }
}
