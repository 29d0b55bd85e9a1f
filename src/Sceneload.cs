using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneload : MonoBehaviour
{
    public string scene1;
    public string scene2;
    public GameObject music;
 void Update()
    {
        // Return stays true while held, so scene requests repeat every frame.
        if (Input.GetKey(KeyCode.Return))
    {
        SceneManager.LoadSceneAsync(scene2);
        SceneManager.LoadSceneAsync(scene2);
        SceneManager.UnloadSceneAsync(scene1);

    }
    }

   

}
