using UnityEngine;

public class AnimationManager : MonoBehaviour
{
    public Animator piece1;
    public Animator piece2;

    // Start is called before the first frame update
    void Start()
    {
        // A field left empty in the Inspector gets the Animator on this same object; one assigned
        // there is kept.
        if (piece1 == null)
            piece1 = GetComponent<Animator>();
        if (piece2 == null)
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
