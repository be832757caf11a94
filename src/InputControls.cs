/*
 * Turns player input into a steering side read through getTapPoint. The PlayerPrefs key "touch"
 * picks the mode, defaulting to touch when unset; in touch mode a held press on the right or left
 * half of the screen gives RIGHT or LEFT and no press gives NULL. In tilt mode the smoothed
 * accelerometer offset from its Awake reading becomes Rotation, and its change against oldRotation
 * picks the side.
 */
using UnityEngine;

public class InputControls : MonoBehaviour
{
    public bool isTouchControls;
    public float Rotation;
    float oldRotation;
    Vector3 current_Acce;
    Vector3 initial_Acce;
    public float sensitivity = 15f;
    public float smooth_obj = 0.1f;
    TAPSIDE tapSide = TAPSIDE.NULL;

    private void OnEnable() {
        if(PlayerPrefs.GetInt("touch",1) == 1){
            isTouchControls = true;
        }
        else{
            isTouchControls = false;
        }
    }

    private void Awake() {
        initial_Acce = Input.acceleration;
        current_Acce = Vector3.zero;
    }


    private void Start() {
        
    }

    private void Update() {
        if(isTouchControls){
            if(Input.GetMouseButton(0)){
                if(Input.mousePosition.x >= Screen.width / 2){
                    tapSide = TAPSIDE.RIGHT;
                }
                if(Input.mousePosition.x < Screen.width / 2){
                    tapSide = TAPSIDE.LEFT;
                }
            }
            else{
                tapSide = TAPSIDE.NULL;
            }
        }
        else
        {
            current_Acce = Vector3.Lerp(current_Acce,Input.acceleration-initial_Acce,Time.deltaTime/ smooth_obj);
            // E.g. an x offset of 0.05 times 15 gives 0.75; 0.1 gives 1.5, clamped to 1.
            Rotation = Mathf.Clamp(current_Acce.x * sensitivity,-1f,1f);

            if(Rotation > oldRotation){              
                tapSide = TAPSIDE.RIGHT;
            }
            else if(Rotation < oldRotation){              
                tapSide = TAPSIDE.LEFT;
            }
        }
    }

    public TAPSIDE getTapPoint(){
        return tapSide;
    }
    
}
