using UnityEngine;

public class PopulateScrollView : MonoBehaviour {

	public GameObject prefab;

	public int numberOfChars = 10;

	// Use this for initialization
	void Start () {
		addListObjects ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Child 0 is the template. Starting at 1 leaves numberOfChars entries in all. With 1 or less,
	/// nothing is added.
	/// </summary>
	void addListObjects()
	{
		//Don't populate the prefab, as it'll stay in a seperate transform below the scroll view content
		GameObject emptyListObject = transform.GetChild(0).gameObject;

		//Populate the list with copies of the first child
		for (int i = 1; i < numberOfChars; i++)
		{
			GameObject tempObject = Instantiate(emptyListObject);
			tempObject.transform.parent = transform;
		}
	}
}
