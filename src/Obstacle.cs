/*
 * Obstacle trigger: when a collider tagged Player enters, raises the static
 * OnCollisionWithObstacle event with this obstacle's type; nothing fires when no handler is
 * subscribed.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{

    public delegate void CollisionEvent(OBSTACLE obstacleType);
    public static event CollisionEvent OnCollisionWithObstacle;

    public OBSTACLE myType;
    
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other){
        if(other.tag == "Player"){
            if(OnCollisionWithObstacle != null){
                OnCollisionWithObstacle(myType);
            }
            
        }
    }
}
