using UnityEngine;

/// <summary>
/// Panel switcher for player selection; the count handlers do nothing, so picking a count here
/// changes no state.
/// </summary>
public class PlayersSelecteScript : MonoBehaviour
{
    public GameObject SelectPlayerPanel,MenuPanel;
    
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void player_2()
    {
    }

    public void player_4()
    {
    }
    /// <summary>
    /// Only hides the selection panel; the menu panel is left as it is.
    /// </summary>
    public void play()
    {
        SelectPlayerPanel.SetActive(false);
    }
    /// <summary>
    /// Shows the menu without hiding the selection panel, so both can be active at once.
    /// </summary>
    public void Back()
    {
        MenuPanel.SetActive(true);
    }
}
