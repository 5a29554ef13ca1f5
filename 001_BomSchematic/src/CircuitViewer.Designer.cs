namespace Bom_Schematic {
	partial class CircuitViewer {
		/// <summary> 
		/// Variable nÚcessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Nettoyage des ressources utilisÚes.
		/// </summary>
		/// <param name="disposing">true si les ressources managÚes doivent Ûtre supprimÚes ; sinon, false.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Code gÚnÚrÚ par le Concepteur de composants

		/// <summary> 
		/// MÚthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette mÚthode avec l'Úditeur de code.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// CircuitViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 10F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.Blue;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "CircuitViewer";
			this.Size = new System.Drawing.Size(161, 166);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
