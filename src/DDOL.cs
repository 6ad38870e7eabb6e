/*
 * Keeps its object across scenes, then loads the scene at build index firstSceneToLoad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DDOL : MonoBehaviour
{
    [SerializeField] private int firstSceneToLoad = 1;

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    private void Start()
    {
        SceneManager.LoadScene(firstSceneToLoad);
        
    }
}
