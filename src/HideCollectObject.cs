/*
 * Reports trigger contacts with CollectObject or SaveObject tagged objects to the scene's
 * QuestManager through targetKilled and destroys them. Start caches the manager and its level
 * number before any trigger uses them.
 */
using UnityEngine;
using UnityEngine.UI;

public class HideCollectObject : MonoBehaviour 
{

	QuestManager QuestM;
	int levelno;
	public AudioClip PickObjectSound;
	int nextactivate =2;
	// Use this for initialization
	void Start () 
	{
		QuestM = FindObjectOfType(typeof(QuestManager)) as QuestManager;
		levelno = QuestM.levelno;
	}
	
	void OnTriggerEnter (Collider other) 
	{
		if(other.gameObject.CompareTag("CollectObject"))
		{
			// The AudioSource must sit on this same object.
			GetComponent<AudioSource>().PlayOneShot(PickObjectSound);
			QuestM.targetKilled(other.gameObject);
			Destroy(other.gameObject);
		}


		if(other.gameObject.CompareTag("SaveObject"))
		{
			QuestM.targetKilled(other.gameObject);
			print("nextactivate");
			// With nextactivate at 2, this holds only when the level has four or more children, so
			// GetChild(3) exists.
			if(nextactivate+1<QuestM.Levels[levelno].transform.childCount)
			{
            print(QuestM.Levels[levelno].transform.childCount);
			QuestM.Levels[levelno].transform.GetChild(3).gameObject.SetActive(true);
			}
			Destroy(other.gameObject);
		}
		
	}
	void Update () 
	{
		
	}
}
