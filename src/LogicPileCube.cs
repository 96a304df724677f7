/*
 * Runs the stacking mode. Each turn a cube sways above the stack, and a touch release drops it.
 * Once every dropped cube has stopped and the wait has passed, Runing scores the stack. It then
 * spawns the next cube, or switches to ReadyOver when GData.Next returns false, and ReadyOver ends
 * the game after three seconds. Both per-frame actions ease the camera toward cam_pos, which
 * scoring raises as the stack grows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LogicPileCube : MonoBehaviour {
    public Vector3 start_pos;
    public Vector3 cur_pos;
    public ObjCube curObj;
    public int curIdx;
    public int totalNum;
    public Action action;
    public float wait_add;
    public int build_count = 0;

    public Transform cam_tran;
    public Vector3 cam_pos;

    public List<ObjCube> boxes;

    public float posy;
    public float maxy;
    public bool isOver;
    public int num;
    //第一次开始初始化
    void Start () {
        GData.InitCurindex();
        GPoint.Init();
        GPool.Init();
        AddEvent();
        wait_add = C.config.build_cube_start_wait_time;
        action = Runing;
        build_count = 0;

        cam_tran = Camera.main.transform;
        cam_pos = cam_tran.position;
        // The first cube is spawned here, so Runing only spawns again after a drop.
        AddCube();
    }

    //main update
    public void Update () {
        if (action != null) {
            action();
        }
    }

    public void Runing() {
        wait_add -= Time.deltaTime;
        // curObj is null only between a drop and the next spawn, so scoring happens once per
        // dropped cube.
        if (curObj == null && wait_add < 0 && IsSleep()) {
            
            CalculateScore();
            if (!GData.Next()) {
                OnReadyOver();
                return;
            }
            GSound.play("sfx_box_coincide");
            AddCube();
        }
        cam_tran.position = Vector3.Lerp(cam_tran.position, cam_pos, Time.deltaTime);
    }

    public void OnReadyOver() {
        action = ReadyOver;
        wait_add = 3.0f;
    }

    public void ReadyOver() {
        wait_add -= Time.deltaTime;
        if (wait_add <= 0) {
            Over();
        }
        cam_tran.position = Vector3.Lerp(cam_tran.position, cam_pos, Time.deltaTime);
    }

    public void AddCube() {
        num ++;
        GFun.Set("n", num);
        int rand = UnityEngine.Random.Range(0, C.config.build_cube_box_count);
        string boxName = string.Format("{0}{1}", C.path_box, rand);
        Transform tran = GPoint.Find("point_food");
        Vector3 pos = tran.position;
        // The cube spawns 4 units above the highest cube found by the last scoring pass, half the
        // sway length left of the spawn point.
        pos.y = maxy + 4;
        pos.x -= C.config.build_cube_move_length / 2;
        curObj = GRes.Inst<ObjCube>(boxName, pos, Vector3.zero, tran);
        curObj.name = boxName;
        posy += C.boxesY[rand];
    }

    public bool IsSleep() {
        for (int i = boxes.Count, j = 0; j < i; j++) {
            if (!boxes[j].isSleep) {
                return false;
            }
        }
        return true;
    }

    public void CalculateScore() {
        maxy = 0;
        List<int> all = new List<int>(4){0, 0, 0, 0};

        // The loop walks backwards so that RemoveAt does not shift cubes still to be visited.
        for (int i = boxes.Count - 1; i >= 0; i--) {
            ObjCube com = boxes[i];
            // outState latches: once any of a player's cubes has hit the ground, the flag stays
            // true.
            GData.outState[com.pidx] = GData.outState[com.pidx] || com.isGround;
            if (!com.isGround) {
                all[com.pidx]++;
            }
            //更新最人的y坐标
            if (com.tran.position.y > maxy) {
                maxy = com.tran.position.y;
            }

            if (com.isGround) {
                boxes.RemoveAt(i);
                GObj.Destroy(com.gameObject);
            }
        }

        int total = boxes.Count - 1;
        // Example: with 8 cubes left and build_cube_freeze_count 3, total is 7 and num is 4, so
        // cubes 0 to 3 freeze and the top 4 stay free.
        int num = total - C.config.build_cube_freeze_count;
        for (int i = total; i >= 0; i--) {
            // The first Freeze call on each cube also plays that cube's landing effect.
            boxes[i].Freeze(i < num);
        }

        // The camera target stays at 4.4 until the stack rises above it, then tracks 1 unit above
        // the top cube.
        if (maxy > 4.4f) {
            cam_pos.y = maxy + 1f;
        } else {
            cam_pos.y = 4.4f;
        }
        //更新分数
        GData.UpdateScore(all);
    }

    public void Drag(float offset_x) {
        if (curObj != null) {
            curObj.MoveTo(offset_x);
        }
    }

    public void Drop() {
        if (curObj != null) {
            boxes.Add(curObj);
            curObj.Drop();
            curObj = null;
            build_count++;
            // Restarting the wait makes scoring wait at least build_cube_start_wait_time after
            // each drop.
            wait_add = C.config.build_cube_start_wait_time;
        }
    }

    #region 事件相关
    public void Over() {
        action =null;
        GameFlow.Next();
        RemoveEvent();
        GPoint.Clear();
    }

    public void AddEvent() {
        GMsg.Add("Add", AddCube);
        GMsg.Add("OnTouch", OnTouch);
        GMsg.Add("OnMove", OnMove);
        GMsg.Add("OnEnd", OnEnd);
        GMsg.Add("over", Over);
    }

    public void RemoveEvent() {
        GMsg.Remove("Add", AddCube);
        GMsg.Remove("OnTouch", OnTouch);
        GMsg.Remove("OnMove", OnMove);
        GMsg.Remove("OnEnd", OnEnd);
        GMsg.Remove("over", Over);
    }

    public void OnTouch(){
        start_pos = Input.mousePosition;
    }

    public void OnMove() {
    }

    public void OnEnd() {
        Drop();
    }
    #endregion
}
