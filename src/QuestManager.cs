using UnityEngine;

public class QuestManager : MonoBehaviour
{
    public int levelno;
    /// <summary>
    /// Each level's root object; its children are that level's objects.
    /// </summary>
    public GameObject[] Levels;
    public GameObject SuccessBox;
    public int targetsDone;

    public void targetKilled(GameObject target)
    {
        targetsDone++;
    }

    public void showSuccessBox()
    {
        SuccessBox.SetActive(true);
    }
}
