using UnityEngine;

public class CurrencyCollectedCount : MonoBehaviour {

    // Use this for initialization
    public CurrencyCollectedCount()
    {

    }

    void Start () {
	
	}
	
    // Update is called once per frame
    void Update()
    {

    }

    
    void OnTriggerEnter(Collider collision1)
    {
       
        if (collision1.gameObject.tag == "Player")
        {

            // Only the Player counts; MissionGemsController must be on this object or a parent.
            GetComponentInParent<MissionGemsController>().currencyCollected();
        }

       
    }


}
