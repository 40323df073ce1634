/*
 * Cycles a required SpriteRenderer through SpriteFrames, moving on one frame each time a countdown
 * of Interval seconds runs out.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class SpriteSwitcher : MonoBehaviour {

    public List<Sprite> SpriteFrames = new List<Sprite>();

    public int Index;

    public float Interval = 0.25f;
    public float Timer;

    private SpriteRenderer spriteRenderer;

    protected virtual void Awake()
    {
        // Cached once because Update writes to the renderer on every frame switch.
        this.spriteRenderer = this.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    protected virtual void Update () {

        this.Timer -= Time.deltaTime;

        if(this.Timer <= 0)
        {
            // Timer is reset to Interval, not topped up, so any time overshot past zero is
            // dropped.
            this.Timer = this.Interval;

            if(this.SpriteFrames.Count > 0)
            {
                // Index advances before drawing, so with 3 frames and Index 2 the next frame shown
                // is 0.
                this.Index = (this.Index + 1) % this.SpriteFrames.Count;

                this.spriteRenderer.sprite = this.SpriteFrames[this.Index];
            }
            else
            {
                // An empty list leaves the renderer showing no sprite.
                this.spriteRenderer.sprite = null;
            }
        }
	}
}
