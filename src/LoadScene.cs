using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public string scene1;
    public string scene2;
 void Update()
    {
        // GetKey stays true while Return is held, so these loads are requested again every frame.
        if (Input.GetKey(KeyCode.Return))
    {
        SceneManager.LoadSceneAsync(scene2);
        SceneManager.LoadSceneAsync(scene2);
        SceneManager.UnloadSceneAsync(scene1);

    }
    }

   

}
