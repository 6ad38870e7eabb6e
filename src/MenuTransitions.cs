/*
 * Button handlers that each fire one named animator trigger. The animator's own transitions decide
 * what each trigger shows.
 */
using UnityEngine;

public class MenuTransitions : MonoBehaviour
{
    [SerializeField] private Animator animator;

    public void OnOPClick()
    {
        animator.SetTrigger("op");
    }
    public void OnBOPClick()
    {
        animator.SetTrigger("bop");
    }

    public void OnTPClick()
    {
        animator.SetTrigger("tp");
    }

    public void OnBTPClick()
    {
        animator.SetTrigger("btp");
    }
}
