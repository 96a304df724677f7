/*
 * One entry of the game picker, bound to a recycled SixItem whose index can change. Update reloads
 * the sprite whenever that index moves and swaps which of two images is visible. A click checks
 * the player count and team rules and shows a tip when they fail; otherwise it starts the game, at
 * most once until SelectGame is shown again.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ItemSelectGame : MonoBehaviour
{

    public SixItem sixItem;

    public int id;

    public Image img;
    public Image img_child;

    public int idx;
    // Use this for initialization
    void Start()
    {
        sixItem = GetComponent<SixItem>();
        GClass.BindClick(this, OnClick_Game);
        SetInfo();
    }

    private void Update()
    {
        if (id != sixItem.index)
            SetInfo();
        UpdateColor();
    }

    void SetInfo()
    {
        id = sixItem.index;
        // This wraps the list index onto the game count, so index 7 with 5 games gives 2. State
        // lookups add one, matching SelectGamePanel's skip of the first state.
        idx = id % C.config.total_games;
        img.sprite = Game.img_games[idx];
        img_child.sprite = Game.img_games[idx];
    }



    void OnClick_Game()
    {

        int total_player = GData.GetActivePlayerCount();

        if (total_player < 2)
        {
            Debug.Log(string.Format("need less two players: count:{0}", total_player));
            GData.cur_tips = "rule_1";
            GameFlow.Push("tipinfo");
            return;
        }

        int weight = GData.GetActiveWeight();
        PlayModel pm = Game.data.states[idx+1];
        if (pm.need2team)
        {
            if (weight == 5 ||  weight == 1)
            {
                if(total_player == 2)
                {
                    Debug.Log(string.Format("need2team weight is:{0}", weight));
                    GData.cur_tips = "rule_0";
                    GameFlow.Push("tipinfo");
                    return;
                }
            }
        }

        if(pm.need2team && total_player %2 !=0)
        {
            Debug.Log(string.Format("need2team weight is:{0}", weight));
            GData.cur_tips = "rule_2";
            GameFlow.Push("tipinfo");
            return;
        }

        // The tip checks run first, so a refused click leaves the flag set. Clearing it here
        // blocks repeat clicks until SelectGame.Show resets it.
        if (!SelectGame.ClickGame)
        {
            return;
        }
        SelectGame.ClickGame = false;

        GameFlow.Go(idx+1, 0);
    }


    void UpdateColor()
    {
        Color c = img.color;
        c.a = 1;
        if (sixItem.openSmall)
        {
            img_child.color = c;
            c.a = 0;
            img.color = c;

        }
        else
        {
            img.color = c;
            c.a = 0;
            img_child.color = c;
        }
    }

}
