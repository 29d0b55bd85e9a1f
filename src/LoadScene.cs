using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public string scene1;
    public string scene2;
 void Update()
    {
        // GetKeyDown is true for the frame of the press only, so the switch is asked for once a press.
        if (Input.GetKeyDown(KeyCode.Return))
    {
        SceneManager.LoadSceneAsync(scene2);
        SceneManager.UnloadSceneAsync(scene1);

    }
    }

   

}
