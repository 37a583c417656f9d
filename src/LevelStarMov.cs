/*
 * Spins a star sprite around its z axis at random intervals. It idles for a random whole number of
 * seconds, turns through one or two full circles at a random per-frame step, snaps back to zero
 * and idles again. Setting isMove to false freezes it wherever it is.
 */
using System;
using UnityEngine;

public class LevelStarMov : MonoBehaviour
{
    private int moveType;
    private int timeStart;
    private float countTime;
    private Vector3 orgPosition;
    private float addAgl;
    private float targetAgl;
    private float speed = 10f;
    public bool isMove = true;

    public LevelStarMov() : base()
    {
    }

    private void Start()
    {
        this.timeStart = UnityEngine.Random.Range(1, 10);
        this.countTime = Time.time;
        this.orgPosition = base.transform.localPosition;
    }

    private void Update()
    {
        if (!this.isMove)
        {
            return;
        }

        switch (this.moveType)
        {
            case 0:
                if (Time.time - this.countTime > ((float)this.timeStart))
                {
                    this.countTime = Time.time;
                    this.timeStart = 3;
                    this.moveType = 1;
                    this.addAgl = 0f;
                    // Random.Range with int bounds excludes the top value. That gives a target of
                    // 360 or 720 degrees and a speed of 5 to 9 degrees per frame.
                    this.targetAgl = 360 * UnityEngine.Random.Range(1, 3);
                    this.speed = UnityEngine.Random.Range(5, 10);
                }

                break;
            case 1:
                this.tween();
                break;
        }
    }

    private void tween()
    {
        this.addAgl += this.speed;
        Vector3 paddAgl = base.transform.localEulerAngles;
        paddAgl.z = this.addAgl;
        // Example: with speed 6 and a target of 360, the angle first passes the target on frame 61
        // (366), then snaps to 0 and a new idle time is drawn.
        if (this.addAgl > this.targetAgl)
        {
            this.countTime = Time.time;
            this.timeStart = UnityEngine.Random.Range(1, 10);
            this.moveType = 0;
            paddAgl.z = 0f;
        }

        base.transform.localEulerAngles = paddAgl;
    }
}
