/*
 * Runs a game of Tetris on top of TetrisData: the TetrisItem "down" is the falling piece and
 * "next" is the preview. OnUpdate drops the piece on a timer set by the level. When the piece can
 * no longer move down it is stored on the board, full lines are cleared in a coroutine, and the
 * preview's type and index become the new falling piece. Input is ignored while TetrisData.isPause
 * is set or isRunning is true.
 */
using System.Collections;
using System.Collections.Generic;
using conf;
using FairyGUI;
using Tetris;
using UnityEngine;

public class TetrisUI : UIBase
{
    GTextField level;
    GComponent box;
    TetrisItem down;
    TetrisItem next;
    GComponent nextBox;
    GTextField score;
    TetrisPress downBtn;
    TetrisPress leftBtn;
    TetrisPress rightBtn;

    /// <summary>
    /// True while lines are being cleared and after a loss; IsPause treats it like a pause, so
    /// input and drops stop.
    /// </summary>
    bool isRunning = false;
    float updateTime = 0;
    public override void OnInit(bool isFirst)
    {
        if (isFirst)
        {
            box = GetGCom("blockBox");
            nextBox = new GComponent();
            GetGCom("nextBox").AddChild(nextBox);
            CreateChild(new TetrisBG(), view);
            level = GetGTextField("level");
            score = GetGTextField("Score");

            GetGButton("pauseBtn", OnPause);

            downBtn = CreateChild(new TetrisPress(OnDownBtn, KeyCode.S), GetGButton("downBtn"));
            leftBtn = CreateChild(new TetrisPress(OnLeftBtn, KeyCode.A), GetGButton("leftBtn"));
            rightBtn = CreateChild(new TetrisPress(OnRightBtn, KeyCode.D), GetGButton("rightBtn"));
            GetGButton("rotateBtn", OnRotateBtn);

            down = new TetrisItem(box, TetrisData.size, 0);
            CacheEffect();
        }
        // Runs on every init, not only the first, so reopening the panel starts a new game.
        OnStart();
    }

    /// <summary>
    /// Loads both effect prefabs up front and keeps them hidden under this view.
    /// </summary>
    void CacheEffect()
    {
        GTool.LoadRes("UIFX/eff_ui_xiaochu", (o) =>
        {
            GameObject obj = (GameObject)o;
            obj.transform.SetParent(view.displayObject.gameObject.transform);
            obj.SetActive(false);
        });

        GTool.LoadRes("UIFX/eff_ui_shibai", (o) =>
        {
            GameObject obj = (GameObject)o;
            obj.transform.SetParent(view.displayObject.gameObject.transform);
            obj.SetActive(false);
        });
    }
    void ShowLineEffect(int line)
    {
        Fui3DControl eff = new Fui3DControl(box, false, (t, o) =>
        {
            t.localPosition = new Vector3(-600, -95 + line * TetrisData.size, 0);
            t.localScale = Vector3.one * 200;
        });
        eff.ShowModel("UIFX/eff_ui_xiaochu");
        DelayTool.ins.AddDelay(() =>
        {
            eff.Clear();
        }, 1000);
        SoundMgr.PlayEffect(5, false);
    }

    void Init()
    {
        isRunning = false;
        TetrisData.score = 0;
        TetrisData.level = 1;
        OnChangeScore();
        OnChangeLevel();
    }

    bool IsPause()
    {
        return TetrisData.isPause || isRunning;
    }

    public override void SetListener()
    {
        AddEventListener(GEvent.UPDATE, OnUpdate);
        AddEventListener(GEvent.CHANGE_SCORE, OnChangeScore);
        AddEventListener(GEvent.CHANGE_LEVEL, OnChangeLevel);
        AddEventListener(GEvent.RE_START, OnStart);
        AddEventListener(GEvent.APPLICATION_PAUSE, OnApplicateinPause);
    }

    void OnStart()
    {
        Init();
        down.Clear();
        TetrisData.ins.ClearBlocks();
        CreateNext();
        CreateItem();
    }

    void OnChangeScore()
    {
        score.text = TetrisData.score + "";
    }

    void OnChangeLevel()
    {
        level.text = TetrisData.level + "";
    }

    void CreateNext()
    {
        if (next != null)
        {
            next.Clear();
        }
        else
        {
            next = new TetrisItem(nextBox, 28, 2);
        }

        TetrisData.nextType = GTool.Random(1, 8);
        TetrisData.nextIndex = GTool.Random(1, 5);
        next.CreateItem(TetrisData.nextType, TetrisData.nextIndex);
        Tetris.Rect rect = next.GetRect();
        // Centres narrow pieces in the preview; 14 is half of the 28-pixel preview cell. Width 1
        // gives (3 - 1) * 14 - 5 = 23, width 3 gives -5, and any width outside 0 to 3 gives 0.
        if (rect.width <= 3 && rect.width >= 0)
        {
            nextBox.x = (3 - rect.width) * 14 - 5;
        }
        else
        {
            nextBox.x = 0;
        }

        // Shifts the preview so its bounding box starts at column 0, row 1.
        next.Offset(-rect.left, -rect.top + 1, false, false);
    }
    void CreateItem()
    {
        down.CreateItem(TetrisData.nextType, TetrisData.nextIndex);
        Tetris.Rect rect = down.GetRect();
        // Only a piece whose bottom is at row -1 or above is moved, down until its bottom is row
        // -1: bottom -3 gives an offset of -1 - (-3) = 2.
        if (rect.bottom <= -1)
        {
            down.Offset(0, -1 - rect.bottom, true, true);
        }
        // Must come after down.CreateItem, which reads nextType and nextIndex before CreateNext
        // replaces them.
        CreateNext();
        downBtn.DelayTime();
        leftBtn.DelayTime();
        rightBtn.DelayTime();
        // Backdating by 2 seconds exceeds the drop interval of every level from 1 up, so the first
        // drop comes on the next update.
        updateTime = Time.time - 2f;
    }

    void OnUpdate()
    {
        if (IsPause() || down.isCleared())
        {
            return;
        }

        // Level 1 waits 1.0 s, level 5 waits 0.6 s and level 10 waits 0.1 s; from level 11 the
        // interval is zero or negative and a drop runs on every update.
        float downTime = (11 - TetrisData.level) / 10f;
        if (Time.time - updateTime > downTime)
        {
            OnDownBtn();
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            OnRotateBtn();
        }
    }

    void OnPause()
    {
        TetrisData.isPause = !TetrisData.isPause;
    }

    void OnUpBtn()
    {

    }
    void OnDownBtn()
    {
        if (IsPause() || down.isCleared())
        {
            return;
        }
        // A failed move down lands the piece. If Store then fails, the game ends; otherwise full
        // lines are cleared or the next piece is spawned at once.
        if (!down.Offset(0, 1, true, true))
        {
            if (!down.Store())
            {
                isRunning = true;
                UIMgr.ShowUI(TUi.EID.TETRIS_LOST);
            }
            else
            {
                var hideList = TetrisData.ins.GetSucessLine();
                if (hideList.Count > 0)
                {
                    DelayTool.ins.StartCoroutine(CheckSucessAndCreateItem(hideList));
                }
                else
                {
                    SoundMgr.PlayEffect(4);
                    CreateItem();
                }
            }
        }
        else
        {
            SoundMgr.PlayEffect(1);
        }
        // Any drop attempt, manual or timed, restarts the drop timer.
        updateTime = Time.time;
    }

    IEnumerator CheckSucessAndCreateItem(List<int> hideList)
    {
        // Blocks input until the clear coroutine finishes and the next piece exists.
        isRunning = true;
        yield return DelayTool.ins.StartCoroutine(TetrisData.ins.CheckSucess(hideList, ShowLineEffect));
        CreateItem();
        isRunning = false;
    }

    void OnLeftBtn()
    {
        if (IsPause())
        {
            return;
        }
        if (down.Offset(-1, 0, true, true))
        {
            SoundMgr.PlayEffect(2);
        }
    }

    void OnRightBtn()
    {
        if (IsPause())
        {
            return;
        }
        if (down.Offset(1, 0, true, true))
        {
            SoundMgr.PlayEffect(2);
        }
    }

    void OnRotateBtn()
    {
        if (IsPause()) return;
        // Rotates first and undoes the rotation when the new position fails Check.
        down.Rotate(1);
        if (!down.Check())
        {
            down.Rotate(-1);
            return;
        }
        SoundMgr.PlayEffect(3);
    }

    void OnApplicateinPause()
    {
        // Clears held button state when the application pauses.
        downBtn.ClearPress();
        leftBtn.ClearPress();
        rightBtn.ClearPress();
    }
}
