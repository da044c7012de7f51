/*
 * A row of equal star buttons for spending points, drawn left to right in four groups. First come
 * startStars fixed stars, then addStars stars added by clicks, then addableStars affordable slots
 * drawn darker, then the rest drawn dark. A click's x position becomes a star index; the click
 * either removes the last added star or calls increase, raising StarRemoved or StarAdded. The
 * first successful increase registers the box with Animator, which then calls update to pulse the
 * added stars while AnimationActive is set. Dispose unregisters it.
 */
using System;
using System.Drawing;

namespace JaltaTro.gapiControls
{
    public delegate void StarsChangedHandler();
    /// <summary>
    /// these are the stars you use to distribute skillpoints
    /// </summary>
    public class StarsBox : GapiControl, IAnimatable
    {
        /// <summary>
        /// Gap in pixels between stars; click mapping, painting and animation all use the same
        /// pitch of star width plus this gap.
        /// </summary>
        private static Byte STAR_INTER_SPACE = 1;

        private GAPIimage starPic, newStarPic;

        private Byte stars, startStars;
        private SByte addStars;
        /// <summary>
        /// Budget of further stars; increase checks it but never changes it, so only the
        /// AddableStars setter does.
        /// </summary>
        private SByte addableStars;

        private int animationStep;
        private Boolean animated;

        private Boolean animationActive;

        public event StarsChangedHandler StarAdded;

        public event StarsChangedHandler StarRemoved;

        public Boolean AnimationActive
        {
            get { return this.animationActive; }
            set { this.animationActive = value; }
        }

        public SByte AddableStars
        {
            get { return this.addableStars; }
            set { this.addableStars = value; }
        }

        public StarsBox(Rectangle absoluteBounds, Byte stars, Byte startStars)
        {
            this.Bounds = absoluteBounds;
            this.absoluteBounds = absoluteBounds;
            this.stars = stars;
            this.startStars = startStars;
            // Star width is the space left after the gaps, split evenly: width 100 and 10 stars
            // give (100-9)/10 = 9 pixels, truncated. stars must not be zero.
            int width = absoluteBounds.Width - (stars - 1) * STAR_INTER_SPACE;
            width /= stars; // = starWidth
            this.starPic = ((GAPIimage)RessourceManager.getRessource("Image:plus")).getResizedImage(
                (UInt16)width, (UInt16)absoluteBounds.Height);
            this.newStarPic = ((GAPIimage)RessourceManager.getRessource("Image:plus_pressed")).getResizedImage(
                (UInt16)width, (UInt16)absoluteBounds.Height);


            this.MouseDown += new System.Windows.Forms.MouseEventHandler(StarsBox_MouseDown);
        }

        private void StarsBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Integer division by the pitch, so a click inside a gap counts as the star to its
            // left. Example: star width 9 and x 25 give star 2.
            int clickedOn = e.X / (this.starPic.Width + STAR_INTER_SPACE); // 0 - n

            // Clicking any filled star removes the last added star, whichever one was clicked.
            // Fixed stars cannot be removed, so with nothing added the click tries to add instead.
            if (clickedOn < this.startStars + this.addStars)
            {
                // was clicked on a plewed star
                if (this.addStars > 0)
                {
                    this.addStars--;
                    this.OnStarRemoved();
                }
                else if (this.addableStars > 0)
                {
                    if (this.increase())
                    {
                        this.OnStarAdded();
                    }
                }
            }
            else if (this.addableStars > 0 )
            {
                if (this.increase())
                {
                    this.OnStarAdded();
                }
            }
        }

        /// <summary>
        /// adds a star at the next position.
        /// To avoid adding a star at a position you cannot 
        /// see the animation if the last star is plewed
        /// </summary>
        public Boolean increase()
        {
            // Refuses when every slot is filled or the budget is empty; callers raise StarAdded
            // only when this returns true.
            if (this.startStars + this.addStars + 1 > this.stars || this.addableStars <= 0)
            {
                return false;
            }
            this.addStars++;
            // Registers with the animator only once; later additions reuse the running animation.
            if (!this.animated)
            {
                this.animated = true;
                Animator.animateMe(this, (byte)2, true);
            }
            return true;
        }

        public SByte getAddedStars()
        {
            return this.addStars;
        }

        protected override void paintMe()
        {
            if (this.Parent != null && this.Parent is IRepaintable)
            {
                ((IRepaintable)this.Parent).repaint(this.absoluteBounds);
            }
            
            
            int pos = this.absoluteBounds.X;
            for (int i = 0; i < this.stars; i++)
            {
                // Each star's look follows from its index: fixed, added, affordable, or out of
                // reach.
                if ((i < this.startStars))
                {
                    GAPIwrap.drawPic(this.starPic, (UInt16)pos, (UInt16)this.absoluteBounds.Y, true);
                }
                else if (i < this.startStars + this.addStars)
                {
                    GAPIwrap.drawPic(this.newStarPic, (UInt16)pos, (UInt16)this.absoluteBounds.Y, true);
                }
                else if (i < this.startStars + this.addStars + this.addableStars)
                {
                    // darker
                    GAPIwrap.drawPic(this.newStarPic, (UInt16)pos, (UInt16)this.absoluteBounds.Y, true,
                        BlendFunctions.darker);
                }
                else
                {
                    // dark
                    GAPIwrap.drawPic(this.starPic, (UInt16)pos, (UInt16)this.absoluteBounds.Y, true,
                        BlendFunctions.darker);
                }
                pos += this.starPic.Width;
                pos += STAR_INTER_SPACE;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (this.animated)
            {
                Animator.stopMyAnimation(this, (byte)2);
            }
            base.Dispose(disposing);
        }

        public virtual void OnStarAdded()
        {
            if (this.StarAdded != null)
            {
                this.StarAdded();
            }
        }
        public virtual void OnStarRemoved()
        {
            if (this.StarRemoved != null)
            {
                this.StarRemoved();
            }
        }

        public void update()
        {
            if (!this.animationActive)
            {
                return;
            }
            Rectangle bounds = this.absoluteBounds;
            // Starts at the first added star; the animation never redraws fixed stars.
            int pos = bounds.X + this.startStars * (this.starPic.Width + STAR_INTER_SPACE);
            for (int i = 0; i < this.addStars;
                pos += this.starPic.Width, pos += STAR_INTER_SPACE, i++)
            {
                // Four phases drawn over the existing star, advancing by one on each update call.
                switch (this.animationStep)
                {
                    case 0:
                        GAPIwrap.drawPic(this.newStarPic, (UInt16)pos, (UInt16)bounds.Y, true, BlendFunctions.brighter);
                        break;
                    case 1:
                        GAPIwrap.drawPic(this.newStarPic, (UInt16)pos, (UInt16)bounds.Y, true,BlendFunctions.solid);
                        GAPIwrap.drawPic(this.newStarPic, (UInt16)pos, (UInt16)bounds.Y, true, BlendFunctions.brighter);
                        break;
                    case 2:
                        GAPIwrap.drawPic(this.newStarPic, (UInt16)pos, (UInt16)bounds.Y, true, BlendFunctions.solid);
                        break;
                    case 3:
                        GAPIwrap.drawPic(this.newStarPic, (UInt16)pos, (UInt16)bounds.Y, true, BlendFunctions.solid);
                        GAPIwrap.drawPic(this.newStarPic, (UInt16)pos, (UInt16)bounds.Y, true, BlendFunctions.brighter);
                        break;
                    default:
                        break;
                }
            }
            // Flushes the drawn area once, after all added stars have been redrawn.
            GAPIwrap.drawingDone(bounds);
            // Wraps 3 back to 0.
            this.animationStep = (this.animationStep + 1) % 4;
        }
    }
}
