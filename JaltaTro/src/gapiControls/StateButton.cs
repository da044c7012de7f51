/* A Button-Control taking an image for pressed and unpressed state each, a
 * optional overlaying image and an alternative text 
 * 
 * if the control is disabled, both states are drawn in the same way, blended
 * 
 * clicking on the button changes its state
 */

using System.Drawing;
using System.Windows.Forms;

namespace JaltaTro.gapiControls {
	/// <summary>
	/// Toggle button that paints itself through GAPIwrap inside absoluteBounds instead of relying
	/// on Windows Forms drawing; every mouse release flips its state, repaints it and raises
	/// PressedChanged.
	/// </summary>
	public class StateButton:GapiControl, IAnimatable {

		/// <summary>
		/// Sentinel kept in textPosX to mean the label position must be measured on the next paint;
		/// setText puts it back so a new label is re-centred.
		/// </summary>
		protected const ushort NOT_YET_COMPUTED = 65530;

		public event PressedChangedHandler PressedChanged;
		
		
		private string daText;

        //eigenschaften
		private GAPIimage unpressedImage;
		private GAPIimage pressedImage;
		private GAPIimage overlayImage;
        private int overlayMargin = 4; //depends on the corresponding image: the count of pixels which are free for the text

		/// <summary>
		/// Cached label origin. Only textPosX is compared with the sentinel, so both coordinates
		/// are always recomputed together in paintMe.
		/// </summary>
		private ushort textPosX = NOT_YET_COMPUTED;
		private ushort textPosY = NOT_YET_COMPUTED;
		
		/// <summary>
		/// Used for the image, overlay and label while disabled; enabledBlendFunction is used only
		/// for the label when enabled, since the enabled images use drawPic's default or an
		/// explicit solid or blend.
		/// </summary>
		private BlendFunction disabledBlendFunction;
		private BlendFunction enabledBlendFunction;

        private GAPIcolor unpressedColor;
        private GAPIcolor pressedColor;
        private GAPIcolor disabledColor;
        private GAPIFont gFont;

		private bool pressed;
		private bool useOverlayImage;

        //getter setter
        public GAPIFont TextFont {
            get { return gFont; }
            set { gFont = value; }
        }

        public GAPIcolor PressedColor {
            set { pressedColor = value; }
        }

        public GAPIcolor UnpressedColor {
            set { unpressedColor = value; }
        }

		public bool Checked {
			get {
				return pressed;
			}
			// Repaints only when the value actually changes and, unlike a mouse click, does not
			// raise PressedChanged.
			set {
				if (value!=pressed) {
					pressed = value;
					paintToScreen();
				}
			}
		}
		
		public GAPIimage OverlayImage {
			get {
				return overlayImage;
			}
			// The stored overlay is shrunk by overlayMargin on each side: with the margin of 4, a
			// 32x32 image is stored as 24x24. Null removes the overlay.
			set{
				if (value != null) {
                    this.overlayImage = value.getResizedImage((ushort)System.Math.Min(value.Width,value.Width-2*overlayMargin),
                                                              (ushort)System.Math.Min(value.Height, value.Height-2*overlayMargin));
				} else {
					this.overlayImage = null;
				}
			}
		}
		
		/// <summary>
		/// The overlay is drawn only while this is true and an overlay image is set.
		/// </summary>
		public bool UseOverlayImage {
			get {
				return useOverlayImage;
			}
			set {
				useOverlayImage = value;
			}
		}
		
		/**************/

		public StateButton(GAPIimage unpressedImage, GAPIimage pressedImage,
		                   Rectangle absoluteBounds) {
			this.pressedImage = pressedImage;
            this.unpressedImage = unpressedImage;
			this.absoluteBounds = absoluteBounds;

            this.gFont = (GAPIFont)RessourceManager.getRessource("Font:default");
            this.unpressedColor = GAPIcolor.White;
            this.pressedColor = GAPIcolor.Yellow;
            this.disabledColor = GAPIcolor.Gray;

			enabledBlendFunction = BlendFunctions.solid;
			disabledBlendFunction = BlendFunctions.blend;
			this.daText = "";

			// Each state image is scaled to exactly the bounds' size, only when it differs, so
			// paintMe can draw it at the bounds' corner with no further scaling.
			if (unpressedImage.Width != absoluteBounds.Width ||
			    unpressedImage.Height != absoluteBounds.Height) {
				
				this.unpressedImage = unpressedImage.getResizedImage((ushort)absoluteBounds.Width, (ushort)absoluteBounds.Height);
				
			}
			if (pressedImage.Width != absoluteBounds.Width ||
			    pressedImage.Height != absoluteBounds.Height) {
				
				this.pressedImage = pressedImage.getResizedImage((ushort)absoluteBounds.Width, (ushort)absoluteBounds.Height);;
				
			}
		}

        /* change the containing text
         */
		public void setText(string nuText) {
			// Resetting textPosX makes paintMe measure and centre the new label before drawing it.
			daText = nuText;
			textPosX = NOT_YET_COMPUTED;
		}

		/*****************************************/
		protected override void paintMe() {
			// The parent first redraws its own background under the button, so blended images and
			// text are composed over that background and not over the previous paint.
			if (Parent != null && Parent is IRepaintable) {
				((IRepaintable) Parent).repaint(absoluteBounds);
			}
			int actOverX = 0;
			int actOverY = 0;
			// Centres the overlay in the button: bounds X=10 and Width=60 with a 24-wide overlay
			// give 10 + (60-24)/2 = 28.
			if (overlayImage != null) {
				actOverX = absoluteBounds.X + (absoluteBounds.Width - overlayImage.Width)/2;
				actOverY = absoluteBounds.Y + (absoluteBounds.Height - overlayImage.Height)/2;
			}
			// While disabled the pressed state is ignored: the unpressed image and the overlay are
			// both drawn with disabledBlendFunction.
			if (!Enabled) {
                /* if the button is disabled, we blend the unpressed image
				 * and the overlay-image */
				GAPIwrap.drawPic(unpressedImage, (ushort)absoluteBounds.X, (ushort)absoluteBounds.Y, true, disabledBlendFunction);
                if (useOverlayImage && overlayImage != null) {
                    GAPIwrap.drawPic(overlayImage, actOverX, actOverY, true, disabledBlendFunction, absoluteBounds);
				} 
				
			} else if (pressed) {
				//the simple-modus-pressed picture
				GAPIwrap.drawPic(pressedImage, (ushort) absoluteBounds.X, (ushort) absoluteBounds.Y, true);
				
				// When pressed the overlay is drawn solid; in the unpressed branch below it is
				// blended instead.
				if (useOverlayImage && overlayImage != null) {
                    GAPIwrap.drawPic(overlayImage, actOverX, actOverY, true, BlendFunctions.solid, absoluteBounds);
                }
				
			} else {
				//normal picture
				GAPIwrap.drawPic(unpressedImage, (ushort) absoluteBounds.X, (ushort) absoluteBounds.Y, true);
				
				if (useOverlayImage && overlayImage != null) {
                    GAPIwrap.drawPic(overlayImage, actOverX, actOverY, true, BlendFunctions.blend, absoluteBounds);
				}
				
			}

			if (daText.Length > 0) {
				// Centring example: bounds X=10, Width=100 and a 40-pixel-wide label give 10 + 50
				// - 20 = 40. Y is clamped with Max so the label never starts above Top, even when
				// it is taller than the button.
				if (textPosX == NOT_YET_COMPUTED) {
                    //measure the text's size, if not done already
					Size mWnts = gFont.measureString(daText);
					textPosX = (ushort)(absoluteBounds.X + absoluteBounds.Width/2 - mWnts.Width/2);
					textPosY = (ushort)System.Math.Max(absoluteBounds.Y + absoluteBounds.Height/2 - mWnts.Height/2, Top);
				}
                // Label colour follows the same three cases as the images: disabledColor when
                // disabled, otherwise pressedColor or unpressedColor.
                if (!Enabled) {
                    GAPIwrap.drawString(daText, gFont, this.disabledColor.Color,
                                        disabledBlendFunction, textPosX, textPosY, absoluteBounds);
                } else if (pressed) {
                    GAPIwrap.drawString(daText, gFont, this.pressedColor.Color,
                                        enabledBlendFunction, textPosX, textPosY, absoluteBounds);
                } else {
                    GAPIwrap.drawString(daText, gFont, this.unpressedColor.Color,
                                        enabledBlendFunction, textPosX, textPosY, absoluteBounds);
                }
			}
		}

		protected override void OnMouseDown(MouseEventArgs e) {			
			base.OnMouseDown(e);
		}

		/// <summary>
		/// The state changes on release, not on press. Listeners are told before the repaint, and
		/// the base handler runs last.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e) {
			//invert the state of this button
			pressed = !pressed;
			
			//notify listeners
			OnPressedChanged();
			
			paintToScreen();
			
			base.OnMouseUp(e);
		}

		/// <summary>
		/// Empty: the button has no per-frame state to advance.
		/// </summary>
		public void update() {}
		
		/************************************************************/

        public override string Text {
            get { return ""; }
        }

		/// <summary>
		/// Fires only when at least one handler is attached; handlers get no arguments and must
		/// read Checked themselves.
		/// </summary>
		public virtual void OnPressedChanged() {

			if (PressedChanged != null) {
				PressedChanged();
			}
		}
    }
}
