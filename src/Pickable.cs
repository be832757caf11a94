/*
 * Collectible that reports its type through the static OnCollectPickable event when the
 * Player-tagged collider touches it, then hides its mesh, shows a spark and disables its parent
 * 0.1 s later. OnEnable resets this state for reuse, and Update disables the parent once the car
 * is over 10 units past it on z.
 */
using UnityEngine;

public class Pickable : MonoBehaviour
{
    public delegate void PickupEvent(PICKABLE type);
    public static event PickupEvent OnCollectPickable;

    public GameObject spark;
    private bool isCollected;
    private GameObject playerCar;
    private MeshRenderer myMeshRenderer;
    public PICKABLE type;
    
    private void OnEnable() {
        spark.SetActive(false);
        isCollected = false;
        myMeshRenderer.enabled = true;
    }

    void Awake()
    {
        myMeshRenderer = GetComponent<MeshRenderer>();
        playerCar = GameObject.FindGameObjectWithTag("Player");
        isCollected = false;
    }

    // Update is called once per frame
    void Update()
    {
        // E.g. a pickable at z 100 goes once the car passes z 110.
        if(playerCar.transform.position.z > transform.position.z + 10){
            RemoveSpark();
        }
    }

    void RemoveSpark(){
        spark.gameObject.SetActive(false);
        isCollected = false;
        transform.parent.gameObject.SetActive(false);
    }

    void RemovePickable(){
        isCollected = true;
        myMeshRenderer.enabled = false;
        spark.SetActive(true);

        Invoke("RemoveSpark", 0.1f);

        if(OnCollectPickable != null){
            OnCollectPickable(type);
        }
    }

    void OnTriggerEnter(Collider other){
        // isCollected blocks a second pickup during the 0.1 s delay; any other trigger moves the
        // parent 5 units ahead on z.
        if(other.tag == "Player" && !isCollected){
            RemovePickable();
            AudioManager.getInstance.PlayEffect(SOUNDEFFECT.POWERUPPICKUP);
        }
        else{
            // move forward to be always ahead 
            transform.parent.position = new Vector3(transform.parent.position.x, transform.parent.position.y, transform.parent.position.z + 5); 
        }
    }
}
