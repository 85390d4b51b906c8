/*
 * Loads the scene at build index 1 as soon as the Animator's base layer is in the LogoEndAnim
 * state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LogoEnd : MonoBehaviour
{
    public void Update()
    {
        if(gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("LogoEndAnim"))
                {
            SceneManager.LoadScene(1);
                }
    }

}
