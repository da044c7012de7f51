/*
 * A dialog that edits an objective for one team. The form works on a private ObjectiveSaver:
 * either a new one or a clone of an existing objective, whose values are first loaded into the
 * controls. When Done is pressed, the three numeric boxes are parsed before anything is stored,
 * the control values are copied into that working object, and the dialog closes with OK. Callers
 * read the outcome through ResultObjective, which clones the object again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PoRoBaEditor
{
	/// <summary>
	/// Summary description for ObjctvCreator.
	/// </summary>
	public class ObjectiveCreator : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox objectiveSurviveTime;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox objectiveKillTeamSelector;
		private System.Windows.Forms.Label labObjectiveKillCharakAtY;
		private System.Windows.Forms.Label labObjectiveKillCharakAt;
		private System.Windows.Forms.TextBox objectiveKillCharakY;
		private System.Windows.Forms.TextBox objectiveKillCharakX;
		private System.Windows.Forms.RadioButton rbObjectiveSurvive;
		private System.Windows.Forms.RadioButton rbObjectiveReachCoordinate;
		private System.Windows.Forms.RadioButton rbObjectiveKillTeam;
		private System.Windows.Forms.RadioButton rbObjectiveKillCharak;
		private System.Windows.Forms.CheckBox objectiveHidden;
		private System.Windows.Forms.CheckBox objectiveSufficient;
		private System.Windows.Forms.Label labObjectiveFinishedMessage;
		private System.Windows.Forms.Label labObjectiveBriefing;
		private System.Windows.Forms.TextBox objectiveFinishedMessage;
		private System.Windows.Forms.TextBox objectiveBriefing;
		private System.Windows.Forms.NumericUpDown wayPointToReach;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butDone;
		ObjectiveSaver result;
		byte forTeam;
		/// <summary>
		/// Each read calls clone rather than handing out the working field itself.
		/// </summary>
		public ObjectiveSaver ResultObjective { get{return this.result.clone();} }

		/// <summary>
		/// Controls keep their designer defaults: kill charakter checked, coordinates and survive
		/// time 0, waypoint 1.
		/// </summary>
		public ObjectiveCreator(byte forTeam)
		{
			this.result = new ObjectiveSaver();
			this.forTeam=forTeam;
			InitializeComponent();
		}

		/// <summary>
		/// Edits a clone, so this dialog writes nothing into the fields of original.
		/// </summary>
		public ObjectiveCreator(ObjectiveSaver original)
		{
			this.result = original.clone();
			this.forTeam = result.team;
			InitializeComponent();

			this.objectiveBriefing.Text = original.description;
			this.objectiveFinishedMessage.Text = original.finishedMessage;
			this.objectiveSufficient.Checked = original.sufficient;
			this.objectiveHidden.Checked = original.hidden;
			this.objectiveKillCharakX.Text = ""+original.moriturusPlace.x;
			this.objectiveKillCharakY.Text = ""+original.moriturusPlace.y;
			// The selector holds four entries (indices 0 to 3). A larger team value leaves it
			// unselected.
			if(original.morituriTeam<4)
				this.objectiveKillTeamSelector.SelectedIndex = original.morituriTeam;
			// Waypoints are stored zero-based and shown one-based. For example, a stored 0
			// displays as 1.
			this.wayPointToReach.Value = original.goalWayPoint+1;
			this.objectiveSurviveTime.Text = ""+original.surviveTime;
			// The type codes 0 to 3 map, in order, to kill charakter, kill team, reach waypoint
			// and survive.
			if(original.type==0) this.rbObjectiveKillCharak.Checked = true;
			else if(original.type==1) this.rbObjectiveKillTeam.Checked = true;
			else if(original.type==2) this.rbObjectiveReachCoordinate.Checked = true;
			else if(original.type==3) this.rbObjectiveSurvive.Checked = true;
			else MessageBox.Show("ObjectiveCretor: Weird, that was an unknown objective-type!");
		}

		private void butCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult=DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Parsing comes first, so on bad input result is untouched and the form stays open.
		/// </summary>
		private void butDone_Click(object sender, System.EventArgs e)
		{
			short placeX, placeY;
			int surviveTime;
			// Coordinates must fit a short (-32768 to 32767). For example, "40000" fails and shows
			// the message.
			if(!Int16.TryParse(this.objectiveKillCharakX.Text, out placeX) || !Int16.TryParse(this.objectiveKillCharakY.Text, out placeY) || !int.TryParse(this.objectiveSurviveTime.Text, out surviveTime))
			{
				MessageBox.Show("Please enter valid whole numbers for the coordinates and the survive time.");
				return;
			}
			result.description = this.objectiveBriefing.Text;
			result.finishedMessage = this.objectiveFinishedMessage.Text;
			result.team = this.forTeam;
			result.sufficient = this.objectiveSufficient.Checked;
			result.hidden = this.objectiveHidden.Checked;
			// The numeric text boxes were checked with TryParse above.
			result.moriturusPlace = new CoordinateSaver(placeX, placeY);
			// With nothing selected, SelectedIndex is -1, and the unchecked cast stores 255.
			result.morituriTeam = (byte)this.objectiveKillTeamSelector.SelectedIndex;
			// Reverses the one-based display: 1 becomes 0 and 255 becomes 254.
			result.goalWayPoint = (byte)(this.wayPointToReach.Value-1);
			result.surviveTime = surviveTime;
			// If no radio button is checked, type keeps the value from the clone or the new
			// object.
			if(this.rbObjectiveKillCharak.Checked) result.type=0;
			else if(this.rbObjectiveKillTeam.Checked) result.type =1;
			else if(this.rbObjectiveReachCoordinate.Checked) result.type=2;
			else if(this.rbObjectiveSurvive.Checked) result.type =3;					
			DialogResult=DialogResult.OK;
			Close();
		}

		private void InitializeComponent()
		{
			this.label13 = new System.Windows.Forms.Label();
			this.objectiveSurviveTime = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.objectiveKillTeamSelector = new System.Windows.Forms.ComboBox();
			this.labObjectiveKillCharakAtY = new System.Windows.Forms.Label();
			this.labObjectiveKillCharakAt = new System.Windows.Forms.Label();
			this.objectiveKillCharakY = new System.Windows.Forms.TextBox();
			this.objectiveKillCharakX = new System.Windows.Forms.TextBox();
			this.rbObjectiveSurvive = new System.Windows.Forms.RadioButton();
			this.rbObjectiveReachCoordinate = new System.Windows.Forms.RadioButton();
			this.rbObjectiveKillTeam = new System.Windows.Forms.RadioButton();
			this.rbObjectiveKillCharak = new System.Windows.Forms.RadioButton();
			this.objectiveHidden = new System.Windows.Forms.CheckBox();
			this.objectiveSufficient = new System.Windows.Forms.CheckBox();
			this.labObjectiveFinishedMessage = new System.Windows.Forms.Label();
			this.labObjectiveBriefing = new System.Windows.Forms.Label();
			this.objectiveFinishedMessage = new System.Windows.Forms.TextBox();
			this.objectiveBriefing = new System.Windows.Forms.TextBox();
			this.wayPointToReach = new System.Windows.Forms.NumericUpDown();
			this.butCancel = new System.Windows.Forms.Button();
			this.butDone = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.wayPointToReach)).BeginInit();
			this.SuspendLayout();
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(268, 232);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(56, 18);
			this.label13.TabIndex = 89;
			this.label13.Text = "world - tix";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// objectiveSurviveTime
			// 
			this.objectiveSurviveTime.Location = new System.Drawing.Point(236, 232);
			this.objectiveSurviveTime.Name = "objectiveSurviveTime";
			this.objectiveSurviveTime.Size = new System.Drawing.Size(32, 20);
			this.objectiveSurviveTime.TabIndex = 88;
			this.objectiveSurviveTime.Text = "0";
			this.objectiveSurviveTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(204, 232);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(24, 18);
			this.label12.TabIndex = 87;
			this.label12.Text = "for ";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// objectiveKillTeamSelector
			// 
			this.objectiveKillTeamSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.objectiveKillTeamSelector.Items.AddRange(new object[] {
				"1",
				"2",
				"3",
				"4"});
			this.objectiveKillTeamSelector.Location = new System.Drawing.Point(236, 104);
			this.objectiveKillTeamSelector.Name = "objectiveKillTeamSelector";
			this.objectiveKillTeamSelector.Size = new System.Drawing.Size(40, 21);
			this.objectiveKillTeamSelector.TabIndex = 82;
			// 
			// labObjectiveKillCharakAtY
			// 
			this.labObjectiveKillCharakAtY.Location = new System.Drawing.Point(276, 41);
			this.labObjectiveKillCharakAtY.Name = "labObjectiveKillCharakAtY";
			this.labObjectiveKillCharakAtY.Size = new System.Drawing.Size(16, 18);
			this.labObjectiveKillCharakAtY.TabIndex = 81;
			this.labObjectiveKillCharakAtY.Text = "y:";
			this.labObjectiveKillCharakAtY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labObjectiveKillCharakAt
			// 
			this.labObjectiveKillCharakAt.Location = new System.Drawing.Point(187, 41);
			this.labObjectiveKillCharakAt.Name = "labObjectiveKillCharakAt";
			this.labObjectiveKillCharakAt.Size = new System.Drawing.Size(43, 18);
			this.labObjectiveKillCharakAt.TabIndex = 80;
			this.labObjectiveKillCharakAt.Text = "at      x:";
			this.labObjectiveKillCharakAt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// objectiveKillCharakY
			// 
			this.objectiveKillCharakY.Location = new System.Drawing.Point(292, 41);
			this.objectiveKillCharakY.Name = "objectiveKillCharakY";
			this.objectiveKillCharakY.Size = new System.Drawing.Size(32, 20);
			this.objectiveKillCharakY.TabIndex = 79;
			this.objectiveKillCharakY.Text = "0";
			this.objectiveKillCharakY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// objectiveKillCharakX
			// 
			this.objectiveKillCharakX.Location = new System.Drawing.Point(236, 41);
			this.objectiveKillCharakX.Name = "objectiveKillCharakX";
			this.objectiveKillCharakX.Size = new System.Drawing.Size(32, 20);
			this.objectiveKillCharakX.TabIndex = 78;
			this.objectiveKillCharakX.Text = "0";
			this.objectiveKillCharakX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// rbObjectiveSurvive
			// 
			this.rbObjectiveSurvive.Location = new System.Drawing.Point(180, 204);
			this.rbObjectiveSurvive.Name = "rbObjectiveSurvive";
			this.rbObjectiveSurvive.Size = new System.Drawing.Size(104, 24);
			this.rbObjectiveSurvive.TabIndex = 77;
			this.rbObjectiveSurvive.Text = "survive";
			// 
			// rbObjectiveReachCoordinate
			// 
			this.rbObjectiveReachCoordinate.Location = new System.Drawing.Point(180, 145);
			this.rbObjectiveReachCoordinate.Name = "rbObjectiveReachCoordinate";
			this.rbObjectiveReachCoordinate.Size = new System.Drawing.Size(104, 24);
			this.rbObjectiveReachCoordinate.TabIndex = 76;
			this.rbObjectiveReachCoordinate.Text = "reach waypoint";
			// 
			// rbObjectiveKillTeam
			// 
			this.rbObjectiveKillTeam.Location = new System.Drawing.Point(180, 76);
			this.rbObjectiveKillTeam.Name = "rbObjectiveKillTeam";
			this.rbObjectiveKillTeam.Size = new System.Drawing.Size(104, 24);
			this.rbObjectiveKillTeam.TabIndex = 75;
			this.rbObjectiveKillTeam.Text = "kill team:";
			// 
			// rbObjectiveKillCharak
			// 
			this.rbObjectiveKillCharak.Checked = true;
			this.rbObjectiveKillCharak.Location = new System.Drawing.Point(180, 9);
			this.rbObjectiveKillCharak.Name = "rbObjectiveKillCharak";
			this.rbObjectiveKillCharak.Size = new System.Drawing.Size(104, 24);
			this.rbObjectiveKillCharak.TabIndex = 74;
			this.rbObjectiveKillCharak.TabStop = true;
			this.rbObjectiveKillCharak.Text = "kill charakter";
			// 
			// objectiveHidden
			// 
			this.objectiveHidden.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.objectiveHidden.Location = new System.Drawing.Point(12, 246);
			this.objectiveHidden.Name = "objectiveHidden";
			this.objectiveHidden.Size = new System.Drawing.Size(136, 16);
			this.objectiveHidden.TabIndex = 73;
			this.objectiveHidden.Text = "   hidden";
			// 
			// objectiveSufficient
			// 
			this.objectiveSufficient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.objectiveSufficient.Location = new System.Drawing.Point(12, 222);
			this.objectiveSufficient.Name = "objectiveSufficient";
			this.objectiveSufficient.Size = new System.Drawing.Size(136, 16);
			this.objectiveSufficient.TabIndex = 72;
			this.objectiveSufficient.Text = "   sufficient";
			// 
			// labObjectiveFinishedMessage
			// 
			this.labObjectiveFinishedMessage.Location = new System.Drawing.Point(6, 113);
			this.labObjectiveFinishedMessage.Name = "labObjectiveFinishedMessage";
			this.labObjectiveFinishedMessage.Size = new System.Drawing.Size(171, 15);
			this.labObjectiveFinishedMessage.TabIndex = 71;
			this.labObjectiveFinishedMessage.Text = "Message when accomplished:";
			// 
			// labObjectiveBriefing
			// 
			this.labObjectiveBriefing.Location = new System.Drawing.Point(12, 9);
			this.labObjectiveBriefing.Name = "labObjectiveBriefing";
			this.labObjectiveBriefing.Size = new System.Drawing.Size(128, 16);
			this.labObjectiveBriefing.TabIndex = 70;
			this.labObjectiveBriefing.Text = "Description / Briefing:";
			// 
			// objectiveFinishedMessage
			// 
			this.objectiveFinishedMessage.Location = new System.Drawing.Point(12, 132);
			this.objectiveFinishedMessage.Multiline = true;
			this.objectiveFinishedMessage.Name = "objectiveFinishedMessage";
			this.objectiveFinishedMessage.Size = new System.Drawing.Size(152, 84);
			this.objectiveFinishedMessage.TabIndex = 69;
			// 
			// objectiveBriefing
			// 
			this.objectiveBriefing.Location = new System.Drawing.Point(12, 25);
			this.objectiveBriefing.Multiline = true;
			this.objectiveBriefing.Name = "objectiveBriefing";
			this.objectiveBriefing.Size = new System.Drawing.Size(152, 80);
			this.objectiveBriefing.TabIndex = 68;
			// 
			// wayPointToReach
			// 
			this.wayPointToReach.Location = new System.Drawing.Point(236, 175);
			this.wayPointToReach.Maximum = new decimal(new int[] {
				255,
				0,
				0,
				0});
			this.wayPointToReach.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.wayPointToReach.Name = "wayPointToReach";
			this.wayPointToReach.Size = new System.Drawing.Size(48, 20);
			this.wayPointToReach.TabIndex = 90;
			this.wayPointToReach.Value = new decimal(new int[] {
				1,
				0,
				0,
				0});
			// 
			// butCancel
			// 
			this.butCancel.BackColor = System.Drawing.Color.Brown;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(12, 281);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(129, 32);
			this.butCancel.TabIndex = 92;
			this.butCancel.Text = "cancel";
			this.butCancel.UseVisualStyleBackColor = false;
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butDone
			// 
			this.butDone.BackColor = System.Drawing.Color.ForestGreen;
			this.butDone.Location = new System.Drawing.Point(207, 281);
			this.butDone.Name = "butDone";
			this.butDone.Size = new System.Drawing.Size(129, 32);
			this.butDone.TabIndex = 91;
			this.butDone.Text = "Done!";
			this.butDone.UseVisualStyleBackColor = false;
			this.butDone.Click += new System.EventHandler(this.butDone_Click);
			// 
			// ObjectiveCreator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(353, 323);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butDone);
			this.Controls.Add(this.wayPointToReach);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.objectiveSurviveTime);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.objectiveKillTeamSelector);
			this.Controls.Add(this.labObjectiveKillCharakAtY);
			this.Controls.Add(this.labObjectiveKillCharakAt);
			this.Controls.Add(this.objectiveKillCharakY);
			this.Controls.Add(this.objectiveKillCharakX);
			this.Controls.Add(this.rbObjectiveSurvive);
			this.Controls.Add(this.rbObjectiveReachCoordinate);
			this.Controls.Add(this.rbObjectiveKillTeam);
			this.Controls.Add(this.rbObjectiveKillCharak);
			this.Controls.Add(this.objectiveHidden);
			this.Controls.Add(this.objectiveSufficient);
			this.Controls.Add(this.labObjectiveFinishedMessage);
			this.Controls.Add(this.labObjectiveBriefing);
			this.Controls.Add(this.objectiveFinishedMessage);
			this.Controls.Add(this.objectiveBriefing);
			this.Name = "ObjectiveCreator";
			this.Text = "ObjectiveCreator";
			((System.ComponentModel.ISupportInitialize)(this.wayPointToReach)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
