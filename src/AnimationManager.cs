using UnityEngine;

public class AnimationManager : MonoBehaviour
{
    public Animator piece1;
    public Animator piece2;

    // Start is called before the first frame update
    void Start()
    {
        // Both fields get the Animator on this same object, so any Animator assigned in the
        // Inspector is replaced here.
        piece1 = GetComponent<Animator>();
        piece2 = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        // When neither turn flag is set, the last bools stay as they were.
        if (GlobalValue.PlayerTurn == true)
        {

            piece1.SetBool("piece1", true);
            piece2.SetBool("piece2", false);
        }
        else if(GlobalValue.ComputerTurn == true)
        {
            piece2.SetBool("piece2", true);
            piece1.SetBool("piece1", false);

        }
        
    }
}
