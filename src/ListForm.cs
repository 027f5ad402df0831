using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace CsharpApplication
{
	/// <summary>
	/// Lists the captured samples: number, time, hex value and the value of each group.
	/// </summary>
	class ListForm : Form
	{
		private ListView list;

		public ListForm()
		{
			this.list=new ListView();
			this.list.Dock=DockStyle.Fill;
			this.list.View=View.Details;
			this.list.FullRowSelect=true;
			this.list.HideSelection=false;
			this.list.MultiSelect=false;
			this.Controls.Add(this.list);
			this.ClientSize=new Size(420, 400);
			this.Text="Sample List";
		}

		/// <summary>
		/// Fills one row per sample and marks row tick. period is in ns.
		/// </summary>
		public void init(ArrayList samples, int period, int tick, Hashtable groups, Hashtable groupitems, Hashtable groupcolors)
		{
			ArrayList names=new ArrayList(groups.Keys);
			names.Sort();
			list.BeginUpdate();
			list.Items.Clear();
			list.Columns.Clear();
			list.Columns.Add("Sample", 60);
			list.Columns.Add("Time (ns)", 90);
			list.Columns.Add("Value", 80);
			foreach(string name in names)
				list.Columns.Add(name, 70);
			for(int i=0;i<samples.Count;i++){
				ListViewItem item=new ListViewItem(i.ToString());
				item.UseItemStyleForSubItems=false;
				item.SubItems.Add(((long)i*period).ToString());
				item.SubItems.Add(samples[i].ToString());
				uint sample=System.Convert.ToUInt32(samples[i].ToString(), 16);
				foreach(string name in names){
					ArrayList pins=(ArrayList)groups[name];
					uint val=0;
					foreach(object pin in pins)
						val|=sample&((uint)1<<System.Convert.ToInt32(pin));
					// Shifted down by the group's first pin, as MainForm.showGroups does.
					if(pins.Count>0)val>>=System.Convert.ToInt32(pins[0]);
					ListViewItem.ListViewSubItem sub=item.SubItems.Add(String.Format("{0:X"+pins.Count/4+"}", val));
					if(groupcolors[name]!=null)sub.ForeColor=(Color)groupcolors[name];
				}
				list.Items.Add(item);
			}
			list.EndUpdate();
			setCursorTrack(tick);
		}

		/// <summary>
		/// Marks row x, an absolute sample index, and scrolls it into view.
		/// </summary>
		public void setCursorTrack(int x)
		{
			if(x<0 || x>=list.Items.Count)return;
			list.Items[x].Selected=true;
			list.Items[x].EnsureVisible();
		}
	}
}
