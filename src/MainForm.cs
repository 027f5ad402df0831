/* CsharpApplication.MainForm class
 * The main form of the application.
 * It runs as long as the application does.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Timers;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Collections;
using System.Resources;

namespace CsharpApplication
{
	/// <summary>
	/// Captures 32-bit pin samples from a device on a serial port and draws them as timing traces
	/// that can be panned, zoomed and inspected. A capture opens the port; capture sends the mask,
	/// arm, trigger and period settings through commPort; parse keeps each '$' word of the reply as
	/// a hex string in bitCapArray; and disp.Refresh runs painter, which renders labels, grid and
	/// traces into the bg bitmap before copying it to the panel. The show, mask, arm and trig bit
	/// fields mirror the 32 pin buttons, and tbBitAll chooses which one the buttons and pattern
	/// boxes edit. sampleperiodOff, xzoom, xdiv and xoff map sample indices to pixels; getTick and
	/// getX convert between the two, and showData and cursor draw the readout and cursor line over
	/// bg. Named pin groups in groups, groupitems and groupcolors show combined hex values on
	/// tbGroup, and the whole state is written to and read from project files through Project.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{	
		/// <summary>
		/// Project name shown in the title bar after a save or load;
		/// newProjectToolStripMenuItem_Click sets it to "New".
		/// </summary>
		private string projName="";
		/// <summary>
		/// Path of the current project file. An empty value makes Save fall through to Save As, and
		/// getSettings and saveSettings build their Project from it.
		/// </summary>
		private string projFile="";
		private string projExt=".pal";
		/// <summary>
		/// Replaced in the constructor by the form's Text. saveSettings writes it as "progname",
		/// and getSettings refuses a file whose "progname" differs.
		/// </summary>
		private string programName="Propalyzer";
		/// <summary>
		/// Nanoseconds per sample. capture stores the value it sends here, and painter and showData
		/// multiply sample indices by it to get times.
		/// </summary>
		private int sampleperiod=50; //ns
		/// <summary>
		/// Index into bitCapArray of the sample drawn at the left margin, i.e. the pan position.
		/// getTick results are relative to it and need it added before they can index the data.
		/// </summary>
		private int sampleperiodOff=0;

		/// <summary>
		/// Pixel x of the vertical cursor. cursor does nothing while this is negative, so -1 means
		/// no cursor has been placed yet.
		/// </summary>
		private int cursorx=-1;
		/// <summary>
		/// Step that the zoom actions add to or take from xzoom. Keyboard zoom and pan with Ctrl
		/// use ten times this step.
		/// </summary>
		private int zoom=1;		// Main zoom factor.

		/// <summary>
		/// -1 has all 32 bits set, so every pin is shown at start. Lanes are laid out in ascending
		/// pin order.
		/// </summary>
		private int show=-1;	// Bit display mask.
		private int mask;	// Bit trigger mask.
		private int arm;	// Bit trigger arm pattern.
		private int trig;	// Bit trigger trigger pattern.
		/// <summary>
		/// The values match the item order of tbBitAll ("Show", "Mask", "Arm", "Trigger"), so
		/// SelectedIndex is compared with them directly.
		/// </summary>
		enum bitsel {BSHOW, BMASK, BARM, BTRIG};	// Trigger menu control.

		/// <summary>
		/// The values match the tbCbScale items ns, us, ms and s by index; m has no item.
		/// </summary>
		private enum periodScale {ns, us, ms, s, m};

		/// <summary>
		/// Keys under which reg keeps the tboxSpinFile path, the tboxPropellent program path and
		/// the clock frequency text between runs.
		/// </summary>
		private string spinfileregs="spinfile";	// input spin file.
		private string propellentregs="propellent";	// path to propellent.
		private string propFreqRegs="propellerfreq";	// Propeller clock frequency.

	  
	// display beginning params
		private int xdiv=1;
		/// <summary>
		/// Pixel height of one trace lane. getBitlane divides by it, so it has to match the most
		/// recent paint.
		/// </summary>
		private int ydiv=12;	// ydiv=disp.Height/bitnums.Count-1 in painter.
		/// <summary>
		/// Left margin in pixels. painter resets it to 23 on each paint, replacing any value loaded
		/// from a project.
		/// </summary>
		private int xoff=25;
		/// <summary>
		/// Top margin in pixels; painter resets it to 20 on each paint.
		/// </summary>
		private int yoff=5;
		/// <summary>
		/// painter multiplies the panel width by this when it computes pixels per sample. It caps
		/// the value at 150, and the zoom-out paths keep it at least 1.
		/// </summary>
		private int xzoom=1;	// Secondary zoom factor var.
		private double xratio=1.0;	// Secondary zoom factor.
		/// <summary>
		/// Holds the sample count after parse, then the last valid index after each paint. The pan
		/// handlers use it as the upper limit for sampleperiodOff.
		/// </summary>
		private int samples=469;	// Number of timing samples.
		/// <summary>
		/// While false, painter draws only the background. Every capture path sets it true before
		/// refreshing.
		/// </summary>
		private bool active=true;

		/// <summary>
		/// Current theme colors, swapped by optInvertColors_Click. painter draws any pin whose
		/// stored color equals obitColorDefault with bitColorDefault instead.
		/// </summary>
		private System.Drawing.Color bitColorDefault=System.Drawing.Color.Orange,	
			obitColorDefault=System.Drawing.Color.Black,
			dispColorDefault=System.Drawing.Color.Black,
			tickColorDefault=System.Drawing.Color.Gray;	// Color choice defaults.
		/// <summary>
		/// ANDed with each pin color's ARGB value before that pin's pen is made; saved and loaded
		/// with the project.
		/// </summary>
		private int invertMask=2145378303;	// Color bit mask for trace pens.

		private System.IO.Ports.SerialPort serial;
		/// <summary>
		/// Wraps serial. init hands it the port and tbConsole, and capture talks to the device
		/// through its send, sendx and wait calls.
		/// </summary>
		private CommPort commPort;
		private CommOptions commOpts;
		private MyRegistry reg;
		/// <summary>
		/// The 32 pin buttons in pin order, so bits[i] is the button for pin i and for bit i of
		/// show, mask, arm and trig.
		/// </summary>
		private System.Collections.ArrayList bits;
		/// <summary>
		/// Pin numbers of the shown traces in lane order, rebuilt on each paint. Lane k holds the
		/// pin of the kth set bit of show.
		/// </summary>
		private System.Collections.ArrayList bitnums;
		private System.Collections.ArrayList bitnames;
		private System.Collections.ArrayList bitgroup;
		/// <summary>
		/// One color per pin, indexed by pin number. Pins added to a group take the group color and
		/// return to bitColorDefault when removed.
		/// </summary>
		private System.Collections.ArrayList bitcolors;
		/// <summary>
		/// Maps a group name to an ArrayList of pin numbers. Entries are boxed ints, or strings
		/// after some loads, and showGroups accepts both.
		/// </summary>
		private System.Collections.Hashtable groups;
		/// <summary>
		/// Maps a group name to its name label, and the name plus "_VAL" to its value label on
		/// tbGroup.
		/// </summary>
		private System.Collections.Hashtable groupitems;
		private System.Collections.Hashtable groupcolors;
		/// <summary>
		/// Captured samples, oldest first. Each is a hex string of the 32 pin levels; for example,
		/// "000000A0" has pins 5 and 7 high.
		/// </summary>
		private System.Collections.ArrayList bitCapArray;
		/// <summary>
		/// List window opened by popList_Click. It is null until then, and showList and painter
		/// skip it while it is null.
		/// </summary>
		private ListForm ticklist;
		private System.Collections.ArrayList periodArray;
		/// <summary>
		/// Positions of the last press (mousex, mousey) and last release (mousey2) on disp. Drag
		/// zoom, the lane range for group edits and the popup Set Arm/Trigger items read them.
		/// </summary>
		private int mousex;
		private int mousey;
		private int mousey2;
		/// <summary>
		/// Offscreen image of the last painted traces. cursor draws its line on a copy, so the
		/// traces under the line survive.
		/// </summary>
		private System.Drawing.Bitmap bg;
		private bool painting;	// True while the paint that made bg is drawing on it.
		private System.Drawing.Color[] saveCursorBgimg;
		/// <summary>
		/// Last x that a mouse move passed to showData, so a move that only changes y does not
		/// redraw the cursor.
		/// </summary>
		private int savex;
		/// <summary>
		/// Next index into newBitColor's palette. popDeleteAllGroups_Click resets it, and projects
		/// save it.
		/// </summary>
		private int bitcolornum;
		/// <summary>
		/// Compared with groups.Count in popAddToGroup_DropDown to decide whether the group list
		/// must be rebuilt.
		/// </summary>
		private int popCbGroupLen;

		public MainForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// This must follow InitializeComponent, which sets Text to the program name.
			programName=this.Text;
			reg=new MyRegistry();
			commOpts=new CommOptions();
			commPort=new CommPort();
			serial=new System.IO.Ports.SerialPort();
			// Add the event handler.
			serial.DataReceived += new SerialDataReceivedEventHandler(commPort.RxData);

			// Hands the port and console to commPort before anything is sent. Each capture repeats
			// this step before opening the port.
			commPort.init(this.serial, this.tbConsole);
			// Add the event handler for Paint on disp.
			this.disp.Paint += new PaintEventHandler(painter);
			// A splitter at the full height hides the console pane until tbShowConsole_Click moves
			// it.
			split.SplitterDistance=split.Height;

			// The buttons are added in pin order so that bits[i] is pin i. painter, the mask
			// handlers and the group code all index it that way.
			bits=new ArrayList();
			bits.Add(tbBit0);	bits.Add(tbBit1);	bits.Add(tbBit2);	
			bits.Add(tbBit3);	bits.Add(tbBit4);	bits.Add(tbBit5);
			bits.Add(tbBit6);	bits.Add(tbBit7);	bits.Add(tbBit8);
			bits.Add(tbBit9);	bits.Add(tbBit10);	bits.Add(tbBit11);
			bits.Add(tbBit12);	bits.Add(tbBit13);	bits.Add(tbBit14);
			bits.Add(tbBit15);	bits.Add(tbBit16);	bits.Add(tbBit17);
			bits.Add(tbBit18);	bits.Add(tbBit19);	bits.Add(tbBit20);
			bits.Add(tbBit21);	bits.Add(tbBit22);	bits.Add(tbBit23);
			bits.Add(tbBit24);	bits.Add(tbBit25);	bits.Add(tbBit26);
			bits.Add(tbBit27);	bits.Add(tbBit28);	bits.Add(tbBit29);
			bits.Add(tbBit30);  bits.Add(tbBit31);

			bitnums=new ArrayList();

			bitnames=new ArrayList();
			bitcolors=new ArrayList();
			bitgroup=new ArrayList();
			groups=new Hashtable();
			groupitems=new Hashtable();
			groupcolors=new Hashtable();
			bitCapArray=new ArrayList();
			// Stores one default color per pin, so bitcolors can be indexed by pin number from the
			// start.
			for(int i=0;i<bits.Count;i++)
				bitcolors.Add(bitColorDefault);
			
// Find the display parameters used in debug.
			zoomFactorCombo.SelectedIndex=1;
			// Index 1 is the item "2", so the zoom step starts at 2. Setting the index also fires
			// zoomFactorCombo_SelectedIndexChanged.
			zoom=System.Convert.ToInt32(zoomFactorCombo.Text);
			// Changing the selection fires tbBitAll_SelectedIndexChanged. That handler loads the
			// pin buttons from trig and writes all four pattern boxes, and each box whose text
			// changes parses it back into mask, arm, trig or show.
			tbBitAll.SelectedIndex=(int)bitsel.BTRIG;
			this.tbBitAll_Click(tbBitAll, new System.EventArgs());
			// Restores the file path, program path and frequency saved by earlier runs.
			tboxSpinFile.Text=reg.getString(spinfileregs);
			tboxPropellent.Text=reg.getString(propellentregs);
			this.propFreqToolStripTextBox.Text=reg.getString(propFreqRegs);
			
			// When nothing is stored, 80000000 Hz is used and saved, so getPropFreq has a value to
			// convert.
			if(propFreqToolStripTextBox.Text.Length==0){
				this.propFreqToolStripTextBox.Text="80000000";
				reg.setString(propFreqRegs, propFreqToolStripTextBox.Text);
			}

			// Builds the period list from the frequency just set, replacing the fixed list that
			// InitializeComponent filled.
			this.initTbCbPeriod();
			// Selecting ns runs tbPeriod_TextChanged through tbCbScale_SelectedIndexChanged.
			tbCbScale.SelectedIndex=(int)periodScale.ns;
		}

		/// <summary>
		/// Scratch fields for getPeriod: p holds the split text, pi the number and pv the result in
		/// ns. pa lists the first five ns entries that initTbCbPeriod builds at 80 MHz.
		/// </summary>
		string[] p;
		int pi;
		int pv;
		int[] pa=new int[5] {12, 25, 50, 100, 200};

/* Get the sample period in ns from the period selection.
*/
		private int getPeriod(){
		  // Reads tbCbPeriod's "number unit" text and returns nanoseconds; for example, "2 us"
		  // gives 2000 and "1 s" gives 1000000000. Text without a space or a number fails inside
		  // the try and returns -1 after a message box, which tbCapture_Click and
		  // tbCaptureCont_Click test for.
		  try{
			 p=this.tbCbPeriod.Text.Split(' ');
		  pi=System.Convert.ToInt32(p[0]);

		 // An ns label that is one of the five 80 MHz entries returns the pa value at that
		 // position.
		 if (p[1].Equals("ns"))
		  { 
		    for(int i=0;i<pa.Length;i++){ 
		     // For example, "25 ns" returns 25. Other ns entries return their number as typed.
		     if ((pa[i]+" ns").Equals(this.tbCbPeriod.Text)) { return pa[i]; }
		    }
		    return pi;
		  }
		  
		  // Scales to ns: "2 ms" gives 2 * 1000000 = 2000000. An unknown unit leaves the number
		  // unscaled.
		  if (p[1].Equals("us")){ pi*=1000; }
		   else if(p[1].Equals("ms")){ pi*=1000000;}
		   else if(p[1].Equals("s")){ pi*=1000000000;}
		  pv=pi;

		} catch(Exception e){
		  System.Console.WriteLine(e.Message);
		  System.Windows.Forms.MessageBox.Show(this, "Period must be a decimal integer ("+e.Message+").", "Period Setting Error", MessageBoxButtons.OK);
		  return -1;
		}
		  
		return pv;
		}

//************************* painter ***************************
		private void painter(object sender, System.Windows.Forms.PaintEventArgs e)
      	 {
		  // Paint handler for disp. It draws pin labels, the time grid and the traces into a new
		  // bg bitmap, copies that to the panel and overlays the cursor. It first updates the
		  // group value labels for the sample under the cursor; getTick turns a negative cursorx
		  // into sample 0.
		  showGroups(getTick(cursorx)+sampleperiodOff);
  		  // samples becomes the last valid index, which is the limit the pan handlers use.
  		  samples=bitCapArray.Count-1;
  		  // When panned past the data, nothing is drawn and bg keeps its previous image.
  		  if(sampleperiodOff>bitCapArray.Count-1)return;
		  if(xzoom>150)xzoom=150;
		  
		  System.Drawing.Graphics g=e.Graphics;
		
		  // A paint that runs inside another paint's DoEvents leaves the outer one's bitmap alone.
		  if (bg != null && !painting) bg.Dispose();
		  
		  saveCursorBgimg=new Color[disp.Height];
		  // A new bitmap sized to the panel is made on each paint, so a resize needs no extra
		  // handling.
		  bg=new Bitmap(disp.Width, disp.Height, g);
		  System.Drawing.Graphics bgGraphics=System.Drawing.Graphics.FromImage(bg);
		  bgGraphics.Clear(this.dispColorDefault);
		  
		  System.Drawing.Font f=new Font("Verdana", 7);
		  // Lane height starts at the font height and keeps that value when fewer than two pins
		  // are shown.
		  ydiv=f.Height;
		  xoff=23;
		  yoff=20;

// Uses Solid Brush not Solid Color
		  System.Drawing.Pen pensc=new Pen(new SolidBrush(this.bitColorDefault));
		  int offset=0;
		  
		  // Rebuilds the lane-to-pin map. For example, show=0x5 gives bitnums {0, 2}, so pin 2
		  // draws in lane 1.
		  bitnums.Clear();
		  for(int i=0;i<this.bits.Count;i++){
		    if((show&(1<<i))!=0){
		    	bitnums.Add(i);
		    }
		  }
		  // Division binds before the subtraction, so a height of 300 with 4 lanes gives 300/4-1 =
		  // 74 pixels. Lanes are never narrower than 7 pixels.
		  if(bitnums.Count-1>0)
		  	ydiv=disp.Height/bitnums.Count-1;
		  if(ydiv<7)
		  	ydiv=7;

		  for(int i=0;i<this.bits.Count;i++){
		    if((show&(1<<i))!=0){
		      // Writes the pin number in two digits at the top left of each lane.
		      bgGraphics.DrawString(String.Format("{0:d2}", i), f, new SolidBrush(this.bitColorDefault), 3, offset*ydiv+yoff-3);
			  offset++;
			}
		  }

// Set up the tick information.
		  long period=sampleperiod;
		  long m,n,xcoord,ypos1,ypos2;
		  string sampledata;
		  SolidBrush sbsc=new SolidBrush(this.tickColorDefault);
		  Pen pensc1=new Pen(sbsc);	// Solid brush
		  int labelshift=25;
		  		  
		  // Marks bg as in use before the DoEvents calls below, because those calls can let
		  // another paint run.
		  painting=true;
		  try{
		    // With no samples, only the empty background and the cursor are shown.
		    if(bitCapArray.Count==0){ 
		      e.Graphics.DrawImage(bg, 0, 0);
		      cursor(cursorx, 0);
		      return;   // no data yet
		    }
		    if(!this.active)return;
		    Application.DoEvents();

// Draw the bit timing traces.
		    xdiv=disp.Width*xzoom/bitCapArray.Count;	
		    if(xdiv<1)xdiv=1;
		    xratio=(double)disp.Width*xzoom/bitCapArray.Count;
		    if(xratio<1)xratio=1;
		    
		    // Makes one pen per pin. Pins with no stored color use the default pen, and a color
		    // equal to obitColorDefault is swapped for bitColorDefault before invertMask is
		    // applied.
		    Pen[] bitpen=new Pen[this.bits.Count];
		    for(int i=0;i<this.bits.Count;i++){
		       if(i<this.bitcolors.Count){
		       	if(this.bitcolors[i]!=null){
    				Color mycolor=(Color)bitcolors[i];
					if(mycolor==this.obitColorDefault)
						mycolor=this.bitColorDefault;
					int mycolorDW=mycolor.ToArgb()&invertMask;
					mycolor=Color.FromArgb(mycolorDW);
					bitpen[i]=new Pen(new SolidBrush(mycolor));
				}else{
					bitpen[i]=pensc;
				}
			   }else{
				 bitpen[i]=pensc;
			   }
		    }
		    // Samples between grid lines, aiming at about eight lines: (727-23)/4/8 = 22. A result
		    // of zero skips the grid.
		    int skip=(disp.Width-xoff)/this.xdiv/8;
		    for (int x = 0; skip!=0 && x < disp.Width && x*(int)xratio < disp.Width-xoff; x+=skip){
		       n=x*(int)xratio+xoff;	// Normalized x coordinate.
	           // Draw tick distance lines on tick count line.
		       if(x>0 && x%skip==0){
			     bgGraphics.DrawLine(pensc1, n, yoff, n, disp.Height-yoff/2);	
			     // (x+sampleperiodOff)*period gives the ns since the first captured sample. The
			     // text starts 25 pixels left of its line.
			     bgGraphics.DrawString(this.getTimeStr((x+sampleperiodOff)*period), f, sbsc, n-labelshift, 5);	// Emit centered text on line.
		       }
 		    }
	
  		    long ptick=0;
		    sampledata=(string)this.bitCapArray[this.sampleperiodOff];	// first record
		    // The previous value is seeded with the first shown sample, so the first column draws
		    // no edge.
		    ptick=System.Convert.ToUInt32(sampledata, 16);
			offset=0;
		    // Stops at the end of the data or at a right margin of xoff pixels.
		    for (int x = 0; x<this.bitCapArray.Count-this.sampleperiodOff && x*this.xdiv+xoff < disp.Width-xoff; x++) {
		    	sampledata=(string)this.bitCapArray[x+sampleperiodOff];	// Fill in bit timing values x.
		    	m=System.Convert.ToUInt32(sampledata, 16);	// current		
		    	offset=0;
		    	xcoord=x*xdiv+xoff;
		    	n=(x+1)*xdiv+xoff;
		        for(int i=0;i<this.bits.Count;i++){
		          if((show&(1<<i))!=0){
		          	uint mask=(uint)1<<i;
		           	// A high bit draws at the lane top and a low bit ydiv-5 pixels lower. With
		           	// ydiv 74 and yoff 20, lane 1 puts high at 94 and low at 163.
		           	ypos1=offset*ydiv+yoff+(1-((m&mask)>>i))*(ydiv-5); // current 
			        ypos2=offset*ydiv+yoff+(1-((ptick&mask)>>i))*(ydiv-5);	// prev 
			        if(i<32)
		           		bgGraphics.DrawLine(bitpen[i], xcoord, ypos1, n, ypos1);	// Draw tick record x line i.
			     	// Where the bit changed, a vertical edge joins the previous and current levels
			     	// at the start of the column.
			     	if(ypos1!=ypos2 && i<32)
			     		bgGraphics.DrawLine(bitpen[i], (int)xcoord, (int)ypos1, (int)xcoord, (int)ypos2);
		             offset++;
		          }
		        }
		        // After the first 20 columns, each column yields to the message loop so that long
		        // draws keep the window responsive.
		        if(x>20){
		     	  Application.DoEvents();
			    }
			    ptick=m;
		    }
		    
  		  }catch(Exception ex){
  		  	// A failed draw is only logged. The finally block clears painting, and whatever
  		  	// reached bg is still shown.
  		  	if(ex!=null)System.Console.WriteLine("'" + ex.Message + "'\n" + ex.StackTrace);
		  }finally{
		    painting=false;
		  }
		  
		 
		   // Copies the image to the screen, restores the cursor and lets the list window follow.
		   e.Graphics.DrawImage(bg, 0, 0);
		   cursor(cursorx, 0);
		   if(ticklist!=null){
		   	 ticklist.Refresh();
		   }
		
		}
//*************************painter*****************************

		private string capture(int mymask){
			// Programs and runs one capture over commPort. Each single-letter command is followed
			// by its value and a carriage return, and sendx waits with a limit of 100 for the
			// "OK>" prompt: m with the given mask, a with arm, t with trig (all as eight hex
			// digits), p with the period in decimal ns, and s with 0. After flush it sends c and
			// returns what wait collects up to the prompt.
			this.tbConsole.Text="";
			string txbuffer;
			string prompt="OK>";
			// A bare carriage return comes first so the device is at its prompt before the
			// commands.
			txbuffer=commPort.sendx("\r", prompt, 100);	// Assure prompt is available.
			commPort.send("m");
 			txbuffer=commPort.sendx(String.Format("{0:x8}\r", mymask), prompt, 100);
			commPort.send("a");
			txbuffer=commPort.sendx(String.Format("{0:x8}\r", arm), prompt, 100);
			commPort.send("t");
			txbuffer=commPort.sendx(String.Format("{0:x8}\r", trig), prompt, 100);
			commPort.send("p");
			// The period is stored here so that later paints label time using the period this
			// capture used.
			this.sampleperiod=this.getPeriod();
			txbuffer=commPort.sendx(String.Format("{0}\r", this.sampleperiod), prompt, 100);
			commPort.send("s");
			txbuffer=commPort.sendx("0\r", prompt, 100);
			txbuffer=commPort.sendx("\r", prompt, 100);
			commPort.flush();
  		    commPort.send("c");
			txbuffer=commPort.wait(prompt);
			return txbuffer;
		}

		private void parse(string s){
			// A null or empty reply keeps the previous samples.
			if(s==null)return;
			if(s.Length==0)return;
			// Each space-separated word containing '$' becomes one sample with its first character
			// dropped; "$000000A0" adds "000000A0". Lines are split on carriage returns only.
			this.bitCapArray.Clear();
			int capCnt=0;
			foreach (string line in s.Split('\r')){	// parse all lines
				foreach (string word in line.Split(' ')){	// parse words on lines
					if(word.IndexOf('$')>=0){
						string bits=word.Substring(1);	// Take tick bits
						this.bitCapArray.Add(bits);	// Add to tick array
						capCnt++;
					}
				}
			}
			// Holds the count here; painter later turns samples into the last index.
			samples=capCnt;
		}

		// Snap capture.
		private void tbSnap_Click(object sender, System.EventArgs e)
		{
			// Snapshot button. It opens the port if it is closed, runs capture with a zero mask
			// when the button is checked, and otherwise cancels with a carriage return and abort.
			// The port is closed again in both cases.
			try{ 
				if(!serial.IsOpen){
					commPort.init(this.serial, this.tbConsole);
					serial.Open();
				}
			}catch(Exception ep){
				MessageBox.Show(this, "Com Port Busy "+ep.Message, "Port Open Error", MessageBoxButtons.OK);
				return;
			}
			
			try{
				// getPeriod reports its own errors and returns -1. Its result is not kept here,
				// because capture reads the period again.
				this.getPeriod();		// Update the sample period.
			} catch(Exception f){
				MessageBox.Show(this, "Period must be a decimal integer ("+f.Message+").", "Period Setting Error", MessageBoxButtons.OK);
				return;
      		}
      		// Whether received data is echoed to tbConsole follows the console button.
      		commPort.setConsoleConnected(this.tbShowConsole.Checked);
      		// The button is CheckOnClick, so a click that checks it starts a capture and a click
      		// that unchecks it cancels.
      		if(this.tbSnap1.Checked){
			  string colldata=this.capture(0);
			  this.parse(colldata);
			  tbSnap1.Checked=false;
			}else{
				commPort.send("\r");
				commPort.abort();
			}
			if(serial.IsOpen){
				serial.Close();
			}
			active=true;
			// Updates the list window before repainting.
			this.showList();
			disp.Refresh();
		}

// Regulated data capture.
		private void tbCapture_Click(object sender, System.EventArgs e)
		{
			// Same flow as the snapshot button, but it sends the mask pattern and refuses to start
			// when the period text is invalid.
			int sp=this.getPeriod();
			if(sp<0)
				return;	// Stops update of CbPeriod item selected out of count.
			
			try{ 
				if(!serial.IsOpen){
					commPort.init(this.serial, this.tbConsole);
					serial.Open();
				}
			}catch(Exception ep){
				MessageBox.Show(this, "Com Port Busy "+ep.Message, "Port Open Error", MessageBoxButtons.OK);
				return;
			}

			commPort.setConsoleConnected(this.tbShowConsole.Checked);
			if(this.tbCapture.Checked){
			  string colldata=this.capture(this.mask);
			  this.parse(colldata);
			  tbCapture.Checked=false;
			}else{
				commPort.send("\r");
				commPort.abort();
			}
			if(serial.IsOpen){
				serial.Close();
			}
			active=true;
			this.showList();
			disp.Refresh();
		}

	// Automatic repeating capture.
		private void tbCaptureCont_Click(object sender, System.EventArgs e)
		{
			// Repeats captures while the button stays checked. DoEvents lets a second click
			// uncheck it, which ends the loop, and the port is then closed.
			int sp=this.getPeriod();
			if(sp<0)
				return;	// Stops update of CbPeriod item selected out of count.
			
			try{ 
				if(!serial.IsOpen){
					commPort.init(this.serial, this.tbConsole);
					serial.Open();
				}
			}catch(Exception ep){
				MessageBox.Show(this, "Com Port Busy "+ep.Message, "Port Open Error", MessageBoxButtons.OK);
				return;
			}

			commPort.setConsoleConnected(this.tbShowConsole.Checked);
			while(this.tbCaptureCont.Checked && serial.IsOpen){
			  string colldata=this.capture(this.mask);
			  this.parse(colldata);
			  this.active=true;
			  disp.Refresh();
			  this.showList();
			  Application.DoEvents();
			}
			this.tbCaptureCont.Checked=false;
			serial.Close();
		}

// Reset the selected bits to match the trigger mask appropriately.
		private void tbBit_Click(object sender, System.EventArgs e)
		{
			// Any pin edit cancels a running measurement first.
			commPort.send("\r");
			commPort.abort();	// Stop the measurement and clear Cmd flag.
		
			System.Windows.Forms.ToolStripButton b=(System.Windows.Forms.ToolStripButton) sender;
			// The pin number comes from the button text ("07" gives 7). A failed parse leaves pin
			// 0.
			int bnum=0;
			try{
				bnum=int.Parse(b.Text);	// Pin number from button text value (0-31)
			}catch(Exception ee){
				if(ee!=null)System.Console.WriteLine("'" + ee.Message + "'\n" + ee.StackTrace);
			}
			// Set the bit checked state if selected
			switch(this.tbBitAll.SelectedIndex){
				// The mask chosen in tbBitAll has bit bnum cleared and then set from the button
				// state. For example, checking pin 3 in Trigger mode ORs 0x8 into trig.
				case (int)bitsel.BSHOW:
					show&=~(1<<bnum);	
					show|=b.Checked?(1<<bnum):0;	// Bit for retrieval and display.
					break;
				case (int)bitsel.BMASK:
					mask&=~(1<<bnum);		// Clear bit mask state.
					mask|=b.Checked?(1<<bnum):0;	// Set bit mask state.
					break;
				case (int)bitsel.BARM:
					arm&=~(1<<bnum);
					arm|=b.Checked?(1<<bnum):0;		// Set bit arm state.
					break;
				case (int)bitsel.BTRIG:
					trig&=~(1<<bnum);		// Clear trigger state.
					trig|=b.Checked?(1<<bnum):0;	// Set trigger state.
					break;
			}
			
			// Rewriting the boxes runs their TextChanged handlers, which parse the text back into
			// the same fields; the Show box's handler also redraws.
			tbArmPattern.Text=String.Format("{0:X8}", arm);
			tbMaskPattern.Text=String.Format("{0:X8}", mask);
			tbTriggerPattern.Text=String.Format("{0:X8}", trig);
			tbShowPattern.Text=String.Format("{0:X8}", show);
		}

		private void tbBitAll_Click(object sender, System.EventArgs e)
		{
		}
	
		// Set all of the displayed bit checks to match selection.
		private void tbBitAll_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Loads the pin buttons from the mask just chosen, bit i into bits[i], then rewrites
			// all four pattern boxes.
			System.Windows.Forms.ToolStripComboBox a=(System.Windows.Forms.ToolStripComboBox) sender;
			for(int i=0; i<this.bits.Count; i++){
				System.Windows.Forms.ToolStripButton b=(System.Windows.Forms.ToolStripButton)this.bits[i];
				switch(a.SelectedIndex){
					case (int)bitsel.BSHOW: b.Checked=(show&(1<<i))!=0; break;
					case (int)bitsel.BMASK: b.Checked=(mask&(1<<i))!=0; break;
					case (int)bitsel.BARM: b.Checked=(arm&(1<<i))!=0; break;
					case (int)bitsel.BTRIG: b.Checked=(trig&(1<<i))!=0; break;
				}
			}
			
			this.tbArmPattern.Text=String.Format("{0:X8}", this.arm);
			this.tbMaskPattern.Text=String.Format("{0:X8}", this.mask);
			this.tbTriggerPattern.Text=String.Format("{0:X8}", this.trig);
			this.tbShowPattern.Text=String.Format("{0:X8}", this.show);
			// The traces depend only on show, so only Show mode redraws here.
			if(a.SelectedIndex==(int)bitsel.BSHOW){
				this.disp.Refresh();
			}
		}


		// Flip all of the displayed bit checks to match selection.
		private void tbFlipAll_Click(object sender, System.EventArgs e)
		{
			commPort.send("\r");
			commPort.abort();	// Stop the measurement and clear Cmd flag.
			
			// Each button is inverted and its new state copied into the matching bit of the chosen
			// mask. In Show mode this turns show 0x0000FFFF into 0xFFFF0000.
			for(int i=0; i<bits.Count; i++){
				System.Windows.Forms.ToolStripButton b=(System.Windows.Forms.ToolStripButton)bits[i];
				b.Checked=!b.Checked;
				switch(this.tbBitAll.SelectedIndex){
					case (int)bitsel.BSHOW: show&=~(1<<i); show|=(b.Checked?(1<<i):0);	// Bit for retrieval and display. 
						break;
					case (int)bitsel.BMASK: mask&=~(1<<i); mask|=(b.Checked?(1<<i):0); 
						break;
					case (int)bitsel.BARM: arm&=~(1<<i); arm|=(b.Checked?(1<<i):0);
						break;
					case (int)bitsel.BTRIG: trig&=~(1<<i); trig|=(b.Checked?(1<<i):0);
						break;
				}
			}
			
			this.tbArmPattern.Text=String.Format("{0:X8}", this.arm);
			this.tbMaskPattern.Text=String.Format("{0:X8}", this.mask);
			this.tbTriggerPattern.Text=String.Format("{0:X8}", this.trig);
			this.tbShowPattern.Text=String.Format("{0:X8}", this.show);
			if(this.tbBitAll.SelectedIndex==(int)bitsel.BSHOW){
				this.disp.Refresh();
			}
		}

		private void tbPeriod_Leave(object sender, System.EventArgs e)
		{
		}

//========================== Program execution functions.


	// Run an external program with arguments.
		public bool runProgram(String directory, String progname, String args, String searchout, System.Windows.Forms.TextBox tbOut){
			// Runs an external program without a window and appends its command line, error output
			// and normal output to tbOut. With an empty searchout the result is whether the exit
			// code is 0. When searchout contains "Error", the text after its first colon must be
			// absent from the output. Otherwise searchout must appear in the output. After an
			// exception it reports the message and returns true.
			System.Diagnostics.Process p=new System.Diagnostics.Process();
			System.IO.TextReader readerx;
			string stdout;
			string soutline;
			string[] parseerror;
			try{
				p.StartInfo.CreateNoWindow=true;
				p.StartInfo.RedirectStandardOutput=true;
				p.StartInfo.RedirectStandardError=true;
				p.StartInfo.UseShellExecute=false;
				
				p.StartInfo.FileName=progname;
				p.StartInfo.Arguments=args;
				// An empty directory keeps the current working directory.
				if(directory.Length>0){
				  p.StartInfo.WorkingDirectory=directory;
				}
				p.Start();
				// Both pipes are read while the program runs, so a full pipe cannot stop it.
				System.Threading.Tasks.Task<string> errText=p.StandardError.ReadToEndAsync();
				System.Threading.Tasks.Task<string> outText=p.StandardOutput.ReadToEndAsync();
	    		// Polling with DoEvents and short sleeps keeps the form responsive until the
	    		// program exits.
	    		while(!p.HasExited){
	    		   try{
	    			Application.DoEvents();
	    			System.Threading.Thread.Sleep(2);
	    		   }catch(Exception er){
    					if(er!=null)System.Console.WriteLine("'" + er.Message + "'\n" + er.StackTrace);
  		            }
				}
				
				// The output text starts with the command line, followed by the error text and
				// then the normal text, one line per read.
				stdout="\r\n"+progname+" "+args+"\r\n";
				readerx=new System.IO.StringReader(errText.Result);
				if(readerx.Peek()>=0){
				  do{
					soutline=readerx.ReadLine();
					stdout+=soutline+"\r\n";
				  }while(readerx.Peek()>=0);
				}
				
				readerx=new System.IO.StringReader(outText.Result);
				if(readerx.Peek()>=0){
					do{
						soutline=readerx.ReadLine();
						stdout+=soutline+"\r\n";
					}while(readerx.Peek()>=0);
				}
				tbOut.Text+=stdout;
				tbOut.SelectionStart=tbOut.Text.Length;
				tbOut.ScrollToCaret();
				
				// For example, searchout "Error:failed" returns true only if "failed" does not
				// appear in the output.
				if(searchout.Length>0){
				if(searchout.IndexOf("Error")>=0){
				  parseerror=searchout.Split(':');
				  return stdout.IndexOf(parseerror[1])<0;
				}
				return stdout.IndexOf(searchout)>=0;
				}
				return p.ExitCode==0;
			}catch(Exception e){
				MessageBox.Show(this, e.Message+" "+progname, "Program Error", MessageBoxButtons.OK);
				System.Console.WriteLine(e.Message+" "+progname);
				tbOut.Text+=e.Message+" "+progname;
			}finally{
				// The process is disposed whether the run succeeded or failed.
				p.Dispose();
			}
			tbOut.SelectionStart=tbOut.Text.Length;
			tbOut.ScrollToCaret();
			return true;
		}

	// Load analyzer to Propeller.
		private void tbDownload_Click(object sender, System.EventArgs e)
		{
			// Closes the port first so the external program can open it.
			commPort.abort();
			commPort.close();
			if( tboxSpinFile.Text.Length<1){
				MessageBox.Show(this, "Spin file not defined.", "Spin Setting Error", MessageBoxButtons.OK);
				return;
 			}
			if( tboxPropellent.Text.Length<1){
				MessageBox.Show(this, "Propellent file not defined.", "Propellent Setting Error", MessageBoxButtons.OK);
				return;
 			}
 			// The arguments are "/PORT" with the port from commOpts, then the quoted file path.
 			// The program's output, including any errors, goes to tbConsole.
 			string args="/PORT "+this.commOpts.getCommPort();
 			args+=" \""+tboxSpinFile.Text+"\"";
 			this.runProgram("", tboxPropellent.Text, args, "", this.tbConsole);
		}

	// Port Options entry
		private void tbOptions_Click(object sender, System.EventArgs e)
		{
            // A new CommOptions is made each time, so commOpts refers to the most recent window
            // and tbDownload_Click reads the port from it.
            commOpts=new CommOptions();
			commOpts.Show();
		}

	// Port Options entry
		private void portToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            // Same as the toolbar Options button.
            commOpts=new CommOptions();
			commOpts.Show();
		}

	// Spin File select
		private void btBrowseSpinFile_Click(object sender, System.EventArgs e)
		{
			// An empty path suggests a default name in the current directory.
			if(tboxSpinFile.Text.Length==0){
	            openFile.FileName=@".\Propalyzer.spin";
			}else{
	            openFile.FileName=tboxSpinFile.Text;
			}
            openFile.DefaultExt=".spin";
            openFile.Filter="Spin file (*.spin)|*.spin|All files (*.*)|*.*";

	        // The dialog result is not tested, so Cancel leaves FileName as set above and that
	        // value is stored again.
	        openFile.ShowDialog();
	        tboxSpinFile.Text=openFile.FileName;
			reg.setString(spinfileregs, tboxSpinFile.Text);
		}

	// Select Propellent pathname.
		private void tbBrowsePropellent_Click(object sender, System.EventArgs e)
		{
			// Same flow as btBrowseSpinFile_Click, for the program that tbDownload_Click runs.
			if(tboxPropellent.Text.Length==0){
	            openFile.FileName=@".\Propellent.exe";
			}else{
	            openFile.FileName=tboxPropellent.Text;
			}
            openFile.DefaultExt=".exe";
            openFile.Filter="Application file (*.exe)|*.exe|All files (*.*)|*.*";

	        openFile.ShowDialog();
	        tboxPropellent.Text=openFile.FileName;
			reg.setString(propellentregs, tboxPropellent.Text);
		}


//========================== Display functions.

		// Convert time value to appropriate time units.
		string[] timeUnits;
		/// <summary>
		/// Divisors from ns to each unit, indexed like timeUnits and the tbCbScale items.
		/// </summary>
		int[] div=new int[4]{1, 1000, 1000000,1000000000};	//ns,us,ms,s.
		private string getTimeStr(long period){
		  // Formats a time in ns with a unit chosen from its size. di comes from
		  // log10(period)*100/3 - 1, then divided by 100: 2000 ns gives 330/3-1 = 109, then
		  // 109/100 = 1, which gives "2.00 us". Below about 1072 ns, di stays 0 and the value is
		  // shown whole, divided by the tbCbScale divisor, e.g. "1,000 ns".
		  string rtn="";
		  timeUnits=new string[5]{"ns","us","ms","s", "m"};
		  int scale;
		  int di;
		  float val;
		  scale=this.div[this.tbCbScale.SelectedIndex];
		  di=(int)(Math.Log10(period)*100)/3-1;
 		  di=di/100;
		  if(di>0){
		     val=(float)period/div[di];
		     // Values over 60 s switch to minutes: 120000000000 ns gives di 3 and val 120, which
		     // becomes "2.00 m".
		     if(di==3 && val>60){
		       di=4;
		       val/=60;
		     }
		     rtn=String.Format("{0:#,0.00} ",val)+timeUnits[di];
		   }else{	
		     rtn=String.Format("{0:#,0} ",(float)period/scale)+timeUnits[0];
	       }
		  return rtn;
		}

//========================== Panning, Zooming, and Measurement.

		// Get mouse pointer feedback.
		private void disp_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The status bar shows the raw x and y and the pin of the lane under the pointer.
			sbX.Text=e.X.ToString();
			sbY.Text=e.Y.ToString();
			int bitlane=getBitlane(e.Y);
			if(bitlane>-1 && bitlane<this.bitnums.Count){
			  sbTrace.Text=bitnums[bitlane].ToString();
			}
			// Calls showData only when x changed.
			if(savex!=e.X)showData(e.X);
			savex=e.X;
		}

		// Convert x coordinate to tick count.
		private int getTick(int x){
			// Converts a pixel to a sample offset from the left margin, relative to
			// sampleperiodOff. x 103 with xoff 23 and xdiv 4 gives 20; points left of the margin
			// give 0.
			int tick=(x-xoff)/xdiv;
			if(tick>=0)return tick;
			else return 0;
		}
		
		// Convert tick count to display x pixel.
		private int getX(int tick){
			// Inverse of getTick for a relative sample: tick 20 gives 20*4+23 = 103.
			return tick*xdiv+xoff;
		}

	// This handler was added to inspect a captured sample.
		private void showData(int x){
			// Updates the status readout, cursor line and group values for pixel x. A zero xdiv
			// would make getTick divide by zero.
			if(xdiv==0)return;
			
// Show x coordinate.
			int tick=getTick(x);
			// Clamp the x coordinate.
			if(x<xoff)x=xoff;
			if(x>disp.Width-1)x=disp.Width-1;
			// Keep the readout in bounds.
			if((tick+sampleperiodOff)>this.bitCapArray.Count-1 && bitCapArray.Count>0){
				// Past the data, the cursor snaps to the last sample: 469 samples at offset 400
				// give relative tick 68.
				tick=this.bitCapArray.Count-1-sampleperiodOff;
				x=getX(tick);	// Snap to data.
			}

			sbX.Text=x.ToString();

// Show tick value and time value.
			tick+=sampleperiodOff;
			// tick is now absolute, so ticktime counts from the first captured sample: tick 40 at
			// 50 ns is 2000 ns, shown as "2.00 us".
			sbTick.Text=tick.ToString();
			if(tick>-1 && tick<this.bitCapArray.Count){
			  sbValue.Text=bitCapArray[tick].ToString();
			}
			long ticktime=(long)tick*this.sampleperiod;
			sbTime.Text=this.getTimeStr(ticktime);
			cursor(x, 0);
			showGroups(tick);
  
		}

		
/* MouseUp on Display Object */
		private void disp_MouseUp(object sender, MouseEventArgs e)
		{
			 // A left drag of more than 10 pixels zooms. The drag start becomes the left edge, and
			 // xzoom scales by the panel width over half the drag. Dragging from 100 to 300 on a
			 // 727-pixel panel at xzoom 1 gives halfrange 101 and xzoom 727/101*1/2 = 3.
			 if(e.Button==MouseButtons.Left && mousex!=e.X
				&& Math.Abs(mousex-e.X) >10 && this.xratio>0){
			   int halfrange=(e.X-mousex+2)/2;
			   this.sampleperiodOff=getTick(mousex)+this.sampleperiodOff;
			   this.xzoom = disp.Width/Math.Abs(halfrange)*this.xzoom/2;
			   disp.Refresh();
			 }
			 // Stored for every button, so the popup group items see the release height of the
			 // click that opened the menu.
			 mousey2=e.Y;	// Bit range.
		}

		private void disp_MouseDown(object sender, MouseEventArgs e)
		{
			// Any button press sets these, including the right click that opens the popup.
			mousey=e.Y;	// Bit range.
			mousex=e.X;
		}

// Smart cursor for zoom on display.
		private void disp_DoubleClick(object sender, EventArgs e)
		{
			// Zooms by one step and pans toward the cursor. With the cursor 40 samples right of
			// the margin and xzoom becoming 3, the offset grows by 40/3+1 = 14.
			xzoom+=zoom;
			int rt1=this.getTick(this.xoff)+this.sampleperiodOff;
			int rt2=this.getTick(this.cursorx)+this.sampleperiodOff;
			this.sampleperiodOff+=(rt2-rt1)/xzoom+1;
			disp.Refresh();
		}
		
		// Update the vertical cursor.
		private void cursor(int x, int y){
			// Nothing is drawn while x is negative, nor before the first paint has made bg.
			if(x<0)return;
			System.Drawing.Brush sb=new SolidBrush(this.optInvertColors.Checked?Color.Blue:Color.White);
			if(bg==null)return;
			// Draws a 1-pixel line on a copy of bg straight to the panel. The next paint removes
			// it and redraws it from cursorx.
			Bitmap b=(Bitmap)bg.Clone();
			System.Drawing.Graphics bgGraphics=System.Drawing.Graphics.FromImage(b);
			bgGraphics.FillRectangle(sb, x, yoff, 1, disp.Height-yoff*3/2);
			System.Drawing.Graphics dispGraphics=this.disp.CreateGraphics();
			dispGraphics.DrawImage(b, 0, 0);
			dispGraphics.Dispose();
			bgGraphics.Dispose();
			sb.Dispose();
			b.Dispose();
			cursorx=x;
			// Mirrors the view state into the hidden status labels.
			sbXoff.Text=xoff.ToString();
			sbXzoom.Text=xzoom.ToString();
			sbZoomFactor.Text=zoom.ToString();
		}

		// Convert coordinate to bit lane in window
		private int getBitlane(int y){
			// Finds the lane under y: y 100 with yoff 20 and ydiv 74 gives lane 1. Integer
			// division rounds toward zero, so a point less than one lane above yoff also gives
			// lane 0.
			return (y-yoff)/ydiv;
		}

		private void tbZoomIn_Click(object sender, System.EventArgs e)
		{
			// painter caps xzoom at 150.
			xzoom+=zoom;
			disp.Refresh();
		}
		
		private void tbZoomOut_Click(object sender, System.EventArgs e)
		{
			xzoom-=zoom;
			// Zooming out stops at 1.
			if(xzoom<1)xzoom=1;
			disp.Refresh();
		}
		
		private void tbPanLeft_Click(object sender, System.EventArgs e)
		{
			// Moves the view one sample and the cursor one pixel, then redraws the readout.
			if(sampleperiodOff>0){
				sampleperiodOff--;
			  cursorx--;
			}
			this.showData(cursorx);
			disp.Refresh();
		}
		
		private void tbPanRight_Click(object sender, System.EventArgs e)
		{
			// Panning right stops at samples, the last index from the latest paint.
			if(sampleperiodOff<this.samples){
				sampleperiodOff++;
				cursorx++;
			}
			this.showData(cursorx);
			disp.Refresh();
		}
				
		private void tbPanTrigger_Click(object sender, System.EventArgs e)
		    {
			// Returns to the first sample; zoom is kept.
			sampleperiodOff=0;
			disp.Refresh();
		    }
		
		private void tbShowConsole_Click(object sender, System.EventArgs e)
		{
			this.tbConsole.Visible=this.tbShowConsole.Checked;
			if(this.tbShowConsole.Checked==true){
				// The console takes the lower 20 percent of the split.
				split.SplitterDistance=(int)(split.Height*0.8);
			  }else{
				split.SplitterDistance=split.Height;
			}
			disp.Refresh();
		}

		// Launch the about dialog.
		private void About_Click(object sender, System.EventArgs e)
		{
		  About ab=new About();
		  ab.Show();
		}
		
		// Hex text entry into Mask field.
		private void tbMaskPattern_TextChanged(object sender, System.EventArgs e)
		{
			// An empty box is ignored so a value can be retyped. Hex "FFFFFFFF" parses to -1, with
			// all bits set.
			if(this.tbMaskPattern.Text.Length==0)return;
			try{
			   this.mask=System.Convert.ToInt32(tbMaskPattern.Text,16);

// Set the checkboxes.
				for(int i=0; this.tbBitAll.SelectedIndex==(int)bitsel.BMASK && i<this.bits.Count; i++){
					System.Windows.Forms.ToolStripButton b=(System.Windows.Forms.ToolStripButton)this.bits[i];
					b.Checked=(mask&(1<<i))!=0;
				}
			} catch(Exception ex){
		       // Bad hex keeps the previous mask.
		       MessageBox.Show("Mask Field Conversion Error");
		       System.Console.WriteLine(ex.Message);
			}
		}
		
		// Hex text entry into Arm field.
		private void tbArmPattern_TextChanged(object sender, System.EventArgs e)
		{
			if(this.tbArmPattern.Text.Length==0)return;
			try{
			   // Same handling as the Mask box, for arm; the buttons follow only in Arm mode.
			   this.arm=System.Convert.ToInt32(tbArmPattern.Text,16);
				for(int i=0; this.tbBitAll.SelectedIndex==(int)bitsel.BARM && i<this.bits.Count; i++){
					System.Windows.Forms.ToolStripButton b=(System.Windows.Forms.ToolStripButton)this.bits[i];
					b.Checked=(arm&(1<<i))!=0;
				}
			} catch(Exception ex){
		       MessageBox.Show("Arm Field Conversion Error");
		       System.Console.WriteLine(ex.Message);
			}
		}
		
		// Hex text entry into Trigger field.
		private void tbTriggerPattern_TextChanged(object sender, System.EventArgs e)
		{
			if(this.tbTriggerPattern.Text.Length==0)return;
			try{
			   // Same handling as the Mask box, for trig; the buttons follow only in Trigger mode.
			   this.trig=System.Convert.ToInt32(tbTriggerPattern.Text,16);
				for(int i=0; this.tbBitAll.SelectedIndex==(int)bitsel.BTRIG && i<this.bits.Count; i++){
					System.Windows.Forms.ToolStripButton b=(System.Windows.Forms.ToolStripButton)this.bits[i];
					b.Checked=(trig&(1<<i))!=0;
				}
			} catch(Exception ex){
		       MessageBox.Show(ex.Message, "Trigger Field Conversion Error");
		       System.Console.WriteLine(ex.Message);
			}
		}

		private void tbShowPattern_TextChanged(object sender, System.EventArgs e)
		{
			if(this.tbShowPattern.Text.Length==0)return;
			try{
			   // This box sets the pin buttons whatever tbBitAll shows, then redraws, since show
			   // picks the traces.
			   this.show=System.Convert.ToInt32(tbShowPattern.Text,16);
				for(int i=0; i<this.bits.Count; i++){
					System.Windows.Forms.ToolStripButton b=(System.Windows.Forms.ToolStripButton)this.bits[i];
					b.Checked=(show&(1<<i))!=0;
				}
				this.disp.Refresh();
			} catch(Exception ex){
		       MessageBox.Show("Show Field Conversion Error");
		       System.Console.WriteLine(ex.Message);
			}
		}

		// Refresh button click.
		private void tbRefresh_Click(object sender, System.EventArgs e)
		{
			disp.Refresh();
		}

		// Group tool strip below bits ToolStrip.
//********************************************************************
//	Add bit label value to tool strip and to display.
//********************************************************************

		private void popTbNewGroup_TextChanged(object sender, System.EventArgs e)
		{
		}
		
		private string getGroupValueName(string s){
				// Key of a group's value label in groupitems: "CLK" gives "CLK_VAL".
				return s+"_VAL";
		}
		
		/* Callback on each tick. Based on bit selection already made in sep lists.
		 */

		private void showGroups(int x){
		 
		  // x is an absolute sample index, and nothing changes outside the data. For each group
		  // that has members and a value label, the members' bits are shown as one hex number.
		  if(x<0 || x>this.bitCapArray.Count-1)return;
		  if(this.ticklist!=null)
		  	ticklist.setCursorTrack(x);
		  try{
		    foreach(DictionaryEntry groupkey in groups){
			 string groupname=groupkey.Key.ToString();
		    ArrayList bitarr=(ArrayList)this.groups[groupname];
		    if(bitarr==null || bitarr.Count<=0)continue;
			string gvname=this.getGroupValueName(groupname);
		    if(this.groupitems[gvname]==null)continue;
		      uint val=0;
		      int dimbit=0;
		      string sbuf=(string)this.bitCapArray[x];
		      uint tick=System.Convert.ToUInt32(sbuf, 16);
		      ToolStripLabel tx=(ToolStripLabel)this.groupitems[gvname];
						// ORs the member bits of the sample. Members stored as strings are
						// converted first.
						for (int i = bitarr.Count-1; i>=0; i--) { // Get bit array sorter.			      
				        string type=bitarr[i].GetType().ToString();
				        if(type.IndexOf("String")>0){ dimbit=System.Convert.ToInt32(bitarr[i]); }
				        else{ dimbit=(int)bitarr[i]; }
					    dimbit=1<<dimbit;
						val|=tick&(uint)dimbit;	// Get tick value by mask.
						}

				      string typeb=bitarr[0].GetType().ToString();
				      if(typeb.IndexOf("String")>0){ dimbit=System.Convert.ToInt32(bitarr[0]); }
				      else{ dimbit=(int)bitarr[0]; }

				        // Shifts right by the first member's pin. Members [4,5,6,7] with sample
				        // "000000A0" give 0xA0 >> 4 = 0xA.
				        val=val>>dimbit; // Shift to zero based value.
						// One hex digit per four members, so 8 members give "{0:X2}". Fewer than 4
						// give X0, the shortest form.
						int m=bitarr.Count/4;
						string fs="{0:X"+m+"}";
						tx.Text=String.Format(fs, val);
						tx.BackColor=this.dispColorDefault;
						tx.ForeColor=(Color)groupcolors[groupname];
						tx.Invalidate();
		    }
		  }catch(Exception e){
		    if(e!=null)System.Console.WriteLine("'" + e.Message + "'\n" + e.StackTrace);
		  }
		}

		// Create the new bit group setting of color.
			private Color newBitColor(){
			   // Cycles through nine colors. The tenth group gets Red again, since 9 % 9 = 0.
			   Color[] bcolor=new Color[]{
			   	System.Drawing.Color.Red,System.Drawing.Color.Chartreuse,System.Drawing.Color.Cyan,
			   	System.Drawing.Color.Magenta,System.Drawing.Color.Yellow,System.Drawing.Color.DodgerBlue,
			   	System.Drawing.Color.Plum,System.Drawing.Color.Gold,System.Drawing.Color.Teal};
			   return bcolor[this.bitcolornum++%bcolor.Length];
			}

		private void group_Click(object sender, EventArgs args){
		  try{
		    // The label text is the group name. A click removes the group, its labels and color,
		    // and resets its member pin colors, then redraws.
		    ToolStripLabel l=(ToolStripLabel)sender;
		    string groupname=l.Text;
		    if(groups[groupname]!=null){
			  popCbDelGroup.Items.Clear();
			 popCbDelGroup.Text="";
			  // Both labels are removed only when the value label is registered.
			  if(groupitems[this.getGroupValueName(groupname)]!=null){
			   tbGroup.Items.Remove((ToolStripItem)groupitems[groupname]);
				groupitems.Remove(groupname); // Update the hashtables.
				tbGroup.Items.Remove((ToolStripItem)groupitems[this.getGroupValueName(groupname)]);
				groupitems.Remove(this.getGroupValueName(groupname)); // Update the hashtables.
			  }
			  if(groupcolors[groupname]!=null){
			  	groupcolors.Remove(groupname);
			  }
			  ArrayList oldgroup=(ArrayList)groups[groupname];
              // Member pins return to the default color.
              for (int i=0; i<oldgroup.Count;i++)
              {this.bitcolors[((int)oldgroup[i])]=this.bitColorDefault;}
			  this.groups.Remove(groupname);
		    }
		    disp.Refresh();
		  }catch(Exception e){
		    if(e!=null)System.Console.WriteLine("'" + e.Message + "'\n" + e.StackTrace);
		  }
		}

		// Add label action delegate method.
		private void addGroupLabelClick(ToolStripLabel tl){
		    // Wires the name label so that one click deletes the group.
		    tl.ToolTipText="Click to Delete Group";
		    tl.Click+=new EventHandler(group_Click);
		}


//********************************************************************
		private void popTbNewGroupOk_Click(object sender, EventArgs e)
		{
		  // Names are upper-cased, so "clk" and "CLK" are one group. An empty or existing name
		  // does nothing.
		  string k=popTbNewGroup.Text.ToUpper();
		  if(k.Length<=0)return;
		  // Check for group existing.
		  if(groups[k]==null){
		    Color bcsave=System.Drawing.Color.Black;
		    groups.Add(k, new ArrayList());
			ToolStripLabel tL=null;
			// Ignore when group exists.
		     if(tbGroup.Items[k]==null){
		      // The name label takes the next palette color and deletes its group when clicked.
		      tL=new ToolStripLabel(k);
		      groupitems.Add(k, tL);
		      tbGroup.Items.Add(tL); // Add new group to list.
		      bcsave=newBitColor();
		      groupcolors.Add(k,bcsave);
		      tL.ForeColor=(Color)groupcolors[k];	// Label foreground color.
		      addGroupLabelClick(tL);
		     }
		    tbGroup.Height=24;
		    tbGroup.AutoSize=false;
		    ToolStripLabel tl=null;
			// Create group value text box. Ignores when it exists.
		     if(tbGroup.Items[getGroupValueName(k)]==null){
		       // The value label is 60 pixels wide and is filled later by showGroups under its
		       // "_VAL" key.
		       tl=new ToolStripLabel();		 
		       tl.Text="";		    
		       tl.AutoSize=false;
		       tl.Width=60;
		       tl.Height=15;
		       groupitems.Add(this.getGroupValueName(k),tl);
		       tbGroup.Items.Add(tl);
		     }
       	    tl.BackColor=this.dispColorDefault;
		    tl.ForeColor=(Color)groupcolors[k];
			// Cleared so the box is empty next time.
			popTbNewGroup.Text="";
		  }
		}
		
		// Select a bit lane to add a bit to a group.
		
		private void popAddToGroup_DropDown(object sender, EventArgs e)
		{
		  // Set up the Group list.
		  // Ok clears the list, so an empty list is built again.
		  if(this.popCbGroupLen!=groups.Count || popCbGroup.Items.Count==0){
		    // The list is rebuilt from groups, sorted by name, with the first name preselected.
		    popCbGroupLen=popCbGroup.Items.Count;
		    popCbGroup.Items.Clear();
		    ArrayList groupsort=new ArrayList();
		    foreach(DictionaryEntry dh in groups){
		    	groupsort.Add(dh.Key);
		    }
		    groupsort.Sort();
		    foreach(string s in groupsort){
		      popCbGroup.Items.Add(s);
		    }
		    if(this.popCbGroup.Items.Count>0)popCbGroup.SelectedIndex=0;
		  }
		}

		private void popAddToGroupOk_Click(object sender, EventArgs e)
		{
		   // The chosen name is read before the list is cleared; the dropdown rebuilds the list
		   // next time.
		   string gn=popCbGroup.Text;
		   popCbGroup.Items.Clear();
		   popCbGroup.Text="";
		   if(groups[gn]!=null){
		     // Block select bits for group.
		     if(mousey!=mousey2){
		       int from, to;
		       from=this.getBitlane(mousey);
		       to=this.getBitlane(mousey2);
		       ArrayList gd=(ArrayList)groups[gn];
		       int start=(from<to)?from:to;
		       int end=(from<to)?to:from;
		       // Lanes map to the shown pins as the status bar maps them.
		       for(int i=start;i<=end;i++){
		         gd.Add(bitnums[i]);
		         if(groupcolors[gn]!=null)
		           this.bitcolors[(int)bitnums[i]]=groupcolors[gn];
		       }
		     }else{
		       ArrayList gd=(ArrayList)groups[gn];
		       int bitlane=this.getBitlane(mousey);
		       // A single lane is mapped to its pin by counting the set bits of show: show 0b1011
		       // with lane 2 stops at pin 3.
		       int blcnt=0, showpin=0;
		       for(showpin=0;showpin<this.bits.Count;showpin++){
		         if((show&(1<<showpin))!=0){
		           blcnt++;	// Count the number of passes to bit lane.
		         }
		         if(bitlane==(blcnt-1)){
		           break;	// Pin number is countdwn.
		         }
		       }
		       gd.Add(showpin);
		       if(groupcolors[gn]!=null)
		         this.bitcolors[showpin]=groupcolors[gn];
		     }
		     // Redraws with the group color.
		     disp.Refresh();
		   }
		}


		// delete selected bit from all bit lists.
		private void popDeleteFromGroup_Click(object sender, EventArgs e)
		{
		  // Removes the pin of the lane under the last press from every group that has a member
		  // mapping to that lane, and resets the pin's color.
		  int bitlane=this.getBitlane(mousey);
		  int dcnt=0;
		  foreach(DictionaryEntry de in groups){
		    string key=de.Key.ToString();
		    ArrayList gd=(ArrayList)this.groups[key];
		    if(gd==null)continue;
		    for(int i=0;i<gd.Count;i++){
		      if(bitlane==bitnums.IndexOf(gd[i])){
		        gd.RemoveAt(i);
		        dcnt++;
		        this.bitcolors[(int)bitnums[bitlane]]=this.bitColorDefault;
		      }
		    }
		  }
		  if(dcnt>0)disp.Refresh();
		}

		private void popDelGroup_DropDown(object sender, EventArgs e)
		{
		  // Fills the delete list with the group names, sorted, as the add list does.
		  popCbDelGroup.Items.Clear();
		  ArrayList groupsort=new ArrayList();
		  foreach(DictionaryEntry dh in groups){
		    groupsort.Add(dh.Key);
		  }
		  groupsort.Sort();
			foreach(string s in groupsort){
		      popCbDelGroup.Items.Add(s);
		    }
		  if(this.popCbDelGroup.Items.Count>0)popCbDelGroup.SelectedIndex=0;
		}

		private void popDelGroupOk_Click(object sender, EventArgs e)
		{
		  try{
		    // Same removal as clicking the group's label, for the group picked in the list.
		    string gn=popCbDelGroup.Text;
		    if(groups[gn]!=null){
		      popCbDelGroup.Items.Clear();
		      popCbDelGroup.Text="";
		      if(groupitems[this.getGroupValueName(gn)]!=null){
		        tbGroup.Items.Remove((ToolStripItem)groupitems[gn]);
		        groupitems.Remove(gn);
		        tbGroup.Items.Remove((ToolStripItem)groupitems[this.getGroupValueName(gn)]);
		        groupitems.Remove(this.getGroupValueName(gn));		        
		      }
			  if(groupcolors[gn]!=null){
			  	groupcolors.Remove(gn);
			  }
			  ArrayList oldgroup=(ArrayList)groups[gn];
              for (int i=0; i<oldgroup.Count;i++)
              {this.bitcolors[((int)oldgroup[i])]=this.bitColorDefault;}
		      groups.Remove(gn);
		    }
  		   disp.Refresh();
		  }catch(Exception exc){
		    if(exc!=null)System.Console.WriteLine("'" + exc.Message + "'\n" + exc.StackTrace);
		  }
		}

		private void popDeleteAllGroups_Click(object sender, EventArgs e)
		{
		  // Clear the colors of lines.
		  int i;
		  // Every pin returns to the default color.
		  for(i=0;i<bitcolors.Count;i++){
		  	this.bitcolors[i]= this.bitColorDefault;
		  }
		  // Removes every tbGroup item except index 0, the "Groups:" label.
		  for(i=tbGroup.Items.Count-1;i>0;i--){
		    tbGroup.Items.RemoveAt(i);
		  }
		  tbGroup.Invalidate();
		  Application.DoEvents();
		  foreach(DictionaryEntry groupkey in groups){
		    string groupname=groupkey.Key.ToString();
		    ArrayList gd=(ArrayList)this.groups[groupname];
		    gd.Clear();
		  }
	      groupitems.Clear();
		  groupcolors.Clear();
		  groups.Clear();
		  // The palette starts again at Red.
		  bitcolornum=0;
		}

		private void popCbDelGroup_Paint(object sender, PaintEventArgs e)
		{
		  // Clearing the text on each paint leaves the box blank until a name is chosen.
		  this.popCbDelGroup.Text="";
		}
		
		private void popCbGroup_Paint(object sender, PaintEventArgs e)
		{
		  this.popCbGroup.Text="";
		}
		
		private void initTbCbPeriod(){
		// Rebuilds the period list from the clock in MHz. pstcnts is the clock period in tenths of
		// a ns (10000/80 = 125 at 80 MHz) and doubles on each entry; step converts it to the shown
		// unit. At 80 MHz the list starts "12 ns", "25 ns", "50 ns", "100 ns", "200 ns".
		int pf=this.getPropFreq();
		periodArray=new System.Collections.ArrayList();
		// An invalid frequency leaves the current list in place.
		if (pf<0)
		    return;	// Incase string is set wrong.
		
		long pstcnts=10000/pf;
		long cores=pstcnts;
		long step=10;
		string[] units=new string[]{" ns"," us"," ms"," s"};
		int ui=0;
		this.tbCbPeriod.ComboBox.Items.Clear();
		for(int i=0;i<27;i++){
			if(pstcnts<10000){
			  ui=0;
			  step=10;
			}else if (pstcnts<10000000){
			  ui=1;
			  step=10000;
			}else if (pstcnts<10000000000L){
			  ui=2;
			  step=10000000;
			} else {
			  ui=3;
			  step=10000000000L;
			}
			
			tbCbPeriod.Items.Add((pstcnts/step)+units[ui]);
			// After every fifth entry, an extra entry of pstcnts plus cores is added: at 80 MHz,
			// 2000+500 = 2500 gives "250 ns". cores then grows tenfold for the next group.
			if(((i+1)%5)==0){	// Modulo 5 group.
			  long ed=pstcnts/step;
			  cores*=4;
			  pstcnts+=cores;
			  if(ed!=pstcnts/step){
			  	  // An extra entry reaching 1000 of a unit moves to the next unit.
			  	  if(pstcnts/step>=1000 && ui<units.Length-1){step*=1000;ui++;}
			      this.tbCbPeriod.Items.Add((pstcnts/step)+units[ui]);
			  }
			  cores*=10;
			}
			pstcnts*=2;
		}
		
  		// Selects the first entry.
  		this.tbCbPeriod.SelectedIndex=0;
		}
		
		// Update Propeller sample period list.
		private int getPropFreq(){
			// Converts the frequency box from Hz to whole MHz: "80000000" gives 80 and "1500000"
			// gives 1. Values below 1 MHz or above 1000 MHz, or text that is not a number, give a
			// message and -1. A valid value is saved through reg.
			int pf=-1;
			try{
				pf=System.Convert.ToInt32(this.propFreqToolStripTextBox.Text);
				if(pf>=1000000){
					pf/=1000000;   // converts to integer MHz.
				}else{
					MessageBox.Show(this, "Propeller Frequency < 1000000 Hz Not Supported.");
					return -1;
				}
				if(pf>1000){
					MessageBox.Show(this, "Propeller Frequency > 1000 MHz Not Supported.");
					return -1;
				}
			}catch(Exception){
				MessageBox.Show(this, "Invalid Propeller Frequency "+this.propFreqToolStripTextBox.Text);
				return -1;
			}
			reg.setString(propFreqRegs, this.propFreqToolStripTextBox.Text);
			return pf;
		}
		private void tbPeriod_TextChanged(object sender, System.EventArgs e)
		{
			// Converts the hidden period box into tbCbPeriod's text. Commas are removed, values
			// under 500 in ns scale become 50, and values over 1000000 times the ns per MHz are
			// capped: at 80 MHz, 1000/80 = 12 gives a 12000000 cap. Any running measurement is
			// then cancelled.
			int minsep=500, maxsep=12500000;
			int nspermhz=0;
			int mhz=0;
			int period=50;	//50 ns default.
			mhz=this.getPropFreq();
			if(mhz<0)return;
			try{
			nspermhz=1000/mhz;
			maxsep=1000000*nspermhz;
			
			string s=this.tbPeriodText.Text;
			string[] str=s.Split(',');	// In case formatted value with commas.
			if(str.Length>0){
			  s="";
			  foreach(string t in str){
			    s+=t;
			  }
			}
			period=System.Convert.ToInt32(s);
			if(period<minsep && this.tbCbScale.SelectedIndex==(int)periodScale.ns)		// Default value is 50ns.
			  period=50;
			else if(period>maxsep) period=maxsep;
			this.tbCbPeriod.Text=period.ToString();
			commPort.send("\r");
			commPort.abort();	// Stop the measurement and clear Cmd flag.
			} catch(Exception ex){
		       MessageBox.Show("Period Input Error");
		       System.Console.WriteLine(ex.Message);
			}
		}
		
		// Synch the period select box with the text period value using conversion logic.
		private void tbCbScale_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		  this.tbPeriod_TextChanged(sender, e);	// Display updated with conversion done.
		}

		// Set the tbMaskPattern.
		private void tbMaskPattern_Click(object sender, System.EventArgs e)
		{
			// Clicking a pattern box switches the pin buttons to that pattern through
			// tbBitAll_SelectedIndexChanged, then cancels any running measurement.
			this.tbBitAll.SelectedIndex=(int)bitsel.BMASK;
			commPort.send("\r");
			commPort.abort();	// Stop the measurement and clear Cmd flag.
		}


		// Set the tArmPattern.
		private void tbArmPattern_Click(object sender, System.EventArgs e)
		{
			this.tbBitAll.SelectedIndex=(int)bitsel.BARM;
			commPort.send("\r");
			commPort.abort();	// Stop the measurement and clear Cmd flag.
		}

		// Set the tbTriggerPattern.
		private void tbTriggerPattern_Click(object sender, System.EventArgs e)
		{
			this.tbBitAll.SelectedIndex=(int)bitsel.BTRIG;
			commPort.send("\r");
			commPort.abort();	// Stop the measurement and clear Cmd flag.
		}

		private void tbShowPattern_Click(object sender, System.EventArgs e)
		{
			this.tbBitAll.SelectedIndex=(int)bitsel.BSHOW;
		}


		// Zoom Menu items.
		private void zoomInToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Unlike the toolbar button, this also pans right by the zoom step.
			this.xzoom+=this.zoom;
			this.sampleperiodOff+=this.zoom;
			disp.Refresh();
		}

		private void zoomOutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			xzoom-=zoom;
			// Pans back by the zoom step and keeps both values at their lower bounds.
			this.sampleperiodOff-=this.zoom;
			if(xzoom<1)xzoom=1;
			if(this.sampleperiodOff<0)this.sampleperiodOff=0;
			disp.Refresh();
		}

		// Unzoom the display to normalize.
		private void popZoomReset_Click(object sender, System.EventArgs e)
		{
			this.xzoom=1;
			this.sampleperiodOff=0;
			disp.Refresh();
		}
		
		// Set display backup to normal.
		private void zoomResetToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.xzoom=1;
			this.sampleperiodOff=0;
			disp.Refresh();
		}

		// Delete all groups menu item.
		private void mbDeleteAllGroups_Click(object sender, System.EventArgs e)
		{
			popDeleteAllGroups_Click(sender, e);
		}

	// New zoom factor for keyboard input next time.
		private void zoomFactorCombo_SelectedIndexChanged(object sender, System.EventArgs e){
		  try{
		    this.zoom=System.Convert.ToInt32(this.zoomFactorCombo.Text);
		  }catch(Exception ex){
		    if(ex!=null)System.Console.WriteLine("'" + ex.Message + "'\n" + ex.StackTrace);
		  }
		}
		
	// Invert all colors on window.
		private void optInvertColors_Click(object sender, System.EventArgs e){
			// Pins still holding the previous default color now equal obitColorDefault, so painter
			// draws them in the new default; after inverting, orange pins draw blue.
			if(this.optInvertColors.Checked){
				this.obitColorDefault=System.Drawing.Color.Orange;
				this.bitColorDefault=System.Drawing.Color.Blue;
				this.dispColorDefault=System.Drawing.Color.FloralWhite;
				this.tickColorDefault=System.Drawing.Color.DarkGray;
				this.disp.BackColor=this.dispColorDefault;
				this.tbGroup.BackColor=System.Drawing.Color.Gray;
				this.tbGroupLabel.ForeColor=System.Drawing.Color.Black;
			}else{
				this.obitColorDefault=System.Drawing.Color.Blue;
				this.bitColorDefault=System.Drawing.Color.Orange;
				this.dispColorDefault=System.Drawing.Color.Black;
				this.tickColorDefault=System.Drawing.Color.Gray;
				this.disp.BackColor=this.dispColorDefault;
				this.tbGroup.BackColor=System.Drawing.Color.FromArgb(8,8,8);
				this.tbGroupLabel.ForeColor=System.Drawing.Color.Orange;
			}
			this.disp.Refresh();
		}
		
//******************** File actions ******************************************

		private void newProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.popDeleteAllGroups_Click(sender, e);	// Get rid of filter groups.
			// With projFile empty, the next Save asks for a file name.
			projName="New";
			projFile="";
		}


		private void openToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
	        this.openFile.DefaultExt=this.projExt;
	        this.openFile.Filter="Propalyzer files (*.pal)|*.pal|All files (*.*)|*.*";
	        if(this.openFile.ShowDialog()!=DialogResult.OK)return;
	        projFile=this.openFile.FileName;
			this.getSettings();
			
		}

		// Uses Project class to extract saved settings.
		private void getSettings(){
			Boolean bf;
			bf=false;
			// Loads a project file into the form. Each key is read in turn with bf passed by
			// reference. bf is tested only after the table reads, where false lets the loaded
			// table replace the current one.
			Project prj=new Project(this.projFile);
			try{
			prj.load();
			  string nm=prj.get("progname");
			  // A file from another program stops the load.
			  if(!nm.Equals(this.programName)){
			    MessageBox.Show("Not a "+this.programName+" project file.");
			    return;
			}
			projName=prj.get("project");
			this.Text=this.programName+" - " + this.projName;
			  this.zoom=prj.getInt("zoom", ref bf);
			  this.show=prj.getInt("show", ref bf);
			  this.mask=prj.getInt("mask", ref bf);
			  this.arm=prj.getInt("arm", ref bf);
			  this.trig=prj.getInt("trig", ref bf);
			  this.tbCbPeriod.SelectedIndex=prj.getInt("period", ref bf);
			  this.tbCbScale.SelectedIndex=prj.getInt("periodscale", ref bf);
			  this.xdiv=prj.getInt("xdiv", ref bf);
			  this.ydiv=prj.getInt("ydiv", ref bf);
			  this.xoff=prj.getInt("xoff", ref bf);
			  this.yoff=prj.getInt("yoff", ref bf);
			  this.xzoom=prj.getInt("xzoom", ref bf);
			  this.sampleperiodOff=prj.getInt("tickpan", ref bf);
			  this.bitColorDefault=prj.getColor("bitColorDefault", ref bf);
			  this.obitColorDefault=prj.getColor("obitColorDefault", ref bf);
			  this.dispColorDefault=prj.getColor("dispColorDefault", ref bf);
			  this.tickColorDefault=prj.getColor("tickColorDefault", ref bf);
			  this.invertMask=prj.getInt("invertMask", ref bf);
			  this.bitcolornum=prj.getInt("bitcolornum", ref bf);
			  ArrayList bca=prj.getArray("bitcolors", ref bf);
			  // Pin colors are stored as ARGB numbers in text.
			  for(int i=0;i<bca.Count;i++){
			    this.bitcolors[i]=Color.FromArgb(System.Convert.ToInt32(bca[i].ToString()));
			  }
				// Strings are uploaded - change conversion from array to list.
			  bca=prj.getArray("zbitCapArray", ref bf);
			  // The loaded samples replace the current capture.
			  this.bitCapArray.Clear();
			  for(int i=0;i<bca.Count;i++){
			 	  this.bitCapArray.Add(bca[i]);
			  }

			  Hashtable groups1=prj.getHash("groups", ref bf);
			  if (!bf) {
				  this.groups.Clear();
				  this.groups=groups1;
			  }
			  ArrayList keylist=new ArrayList();
			  foreach(DictionaryEntry groupkey in groups){
			     keylist.Add(groupkey.Key.ToString());
 			  }
			  // Member lists are read from the "groupbits-" arrays for each group and converted to
			  // ints.
			  for(int ii=0; ii<keylist.Count; ii++) {
			     string groupnameb=keylist[ii].ToString();
			     ArrayList gd=prj.getArray("groupbits-"+groupnameb, ref bf);
			     if(!bf){
  			       for(int i=0; i<gd.Count; i++) {
				       gd[i]=System.Convert.ToInt32(gd[i].ToString());
				     }
			         if(groups[groupnameb]==null)
				       groups.Add(groupnameb, gd);
				     else
				       groups[groupnameb]=gd;
				  }

 			  }
			  groups1=prj.getHash("groupitems", ref bf);
			  if (!bf) {
				  this.groupitems.Clear();
				  this.groupitems=groups1;
			  }
			  groups1=prj.getHash("groupcolors", ref bf);
			  if (!bf) {
				  this.groupcolors.Clear();
				  this.groupcolors=groups1;
			  }
			  
			  // Things are converted from strings to colorobjects here.
			  keylist=new ArrayList();
			  foreach(DictionaryEntry groupkey in groupcolors){
			     keylist.Add(groupkey.Key.ToString());
 			  }
			  // Group colors are stored as ARGB numbers and turned back into Color values here.
			  for (int ii = 0; ii < keylist.Count; ii++){
			     string groupnameb=keylist[ii].ToString();
  			     if(groupcolors[groupnameb]!=null){
			      groupcolors[groupnameb]=Color.FromArgb(System.Convert.ToInt32(groupcolors[groupnameb]));
				 }
 			  }
	
			  bca=prj.getArray("tbGroups", ref bf);
			 
			  // All group labels except "Groups:" are removed before rebuilding.
			  for (int i=tbGroup.Items.Count-1; i>0; i--)
			   tbGroup.Items.RemoveAt(i);
			  // tbGroups alternates name and value text, and odd entries use the name before them
			  // (i&~1). ["CLK","3"] makes a "CLK" label and a "CLK_VAL" value label showing "3".
			  for (int i=0; i<bca.Count; i++){
				       string temp3=bca[i].ToString();
				       string temp4=bca[i&~1].ToString();
				       if (i%2>0){
					    ToolStripLabel tL2=new ToolStripLabel(this.getGroupValueName(temp4));
					    if(this.groupitems[this.getGroupValueName(temp4)]!=null)
						     groupitems[this.getGroupValueName(temp4)]=tL2;
						else
						     groupitems.Add(this.getGroupValueName(temp4), tL2);

					   if(tbGroup.Items[this.getGroupValueName(temp4)]==null)
					   {
					       tL2.Text=temp3;
					       tL2.AutoSize=false;
					       tL2.Width=60;
					       tL2.Height=15;
					       tL2.BackColor=this.dispColorDefault;
					       tL2.ForeColor=(Color)groupcolors[temp4];
					       tbGroup.Items.Add(tL2);
					   }
				   }else{
					    ToolStripLabel tL=new ToolStripLabel(temp3);
					    tbGroup.Items.Add(tL);
					    tL.ForeColor=(Color)groupcolors[temp3];
		      			addGroupLabelClick(tL);
					    if(groupitems[temp3]!=null){
						    groupitems[temp3]=tL;
					    }else{
						   groupitems.Add(temp3, tL);
					    }
				   }

			  }

			}catch(Exception ex){
			    MessageBox.Show(ex.Message);
			}
			// Visiting each pattern mode ends in Show mode, with the buttons and pattern boxes
			// rewritten from the loaded fields.
			this.tbMaskPattern_Click(this, new System.EventArgs());
			this.tbArmPattern_Click(this, new System.EventArgs());
			this.tbTriggerPattern_Click(this, new System.EventArgs());
			this.tbShowPattern_Click(this, new System.EventArgs());
			// Zoom and pan restart at the beginning whatever the file held.
			xzoom=1;
			this.sampleperiodOff=0;
			disp.Refresh();
		}

		private void saveSettings(){
		try{			
			// Writes the current state to projFile through Project, under the keys getSettings
			// reads. The period is stored as a list index, so it names the same entry only under
			// the same clock frequency.
			this.Text=this.programName+" - " + this.projName;
			Project prj=new Project(projFile);
			prj.set("progname", this.programName);
			prj.set("project", projName);
			prj.set("zoom", this.zoom);
			prj.set("show", this.show);
			prj.set("mask", this.mask);
			prj.set("arm", this.arm);
			prj.set("trig", this.trig);
			prj.set("period", this.tbCbPeriod.SelectedIndex);
			prj.set("periodscale","ns");
			prj.set("xdiv", this.xdiv);
			prj.set("ydiv", this.ydiv);
			prj.set("xoff", this.xoff);
			prj.set("yoff", this.yoff);
			prj.set("xzoom", this.xzoom);
			prj.set("tickpan", this.sampleperiodOff);
			prj.set("bitColorDefault", this.bitColorDefault);
			prj.set("obitColorDefault", this.obitColorDefault);
			prj.set("dispColorDefault",this.dispColorDefault);
			prj.set("tickColorDefault",this.tickColorDefault);
			prj.set("invertMask", this.invertMask);
			prj.set("bitcolornum", this.bitcolornum);
			
			ArrayList color_temp=new ArrayList();
			for(int i=0; i<bitcolors.Count; i++){
			    Color tc=(Color)bitcolors[i];
			    color_temp.Add(tc.ToArgb());
			  }
			prj.set("bitcolors", color_temp);
			
			color_temp=new ArrayList();
			  // Starts at 1 to skip the "Groups:" label; the remaining items alternate group name
			  // and value text.
			  for(int i=1;i<this.tbGroup.Items.Count;i++){
			    string tc=this.tbGroup.Items[i].Text;	// Odd entries are group names, even are values. 
			    color_temp.Add(tc);	// Strings are uploaded - need change in conversion from array to hash.
			  }
			prj.set("tbGroups", color_temp);
			
			prj.set("groups", this.groups);
			prj.set("groupcolors", this.groupcolors);
			prj.set("groupitems", this.groupitems);
			  // Each group's members are also saved under "groupbits-NAME", which getSettings
			  // reads back.
			  foreach(DictionaryEntry groupkey in groups){
		         prj.set("groupbits-"+groupkey.Key.ToString(), (ArrayList)groups[groupkey.Key.ToString()]);
			  }

			prj.set("zbitCapArray", this.bitCapArray);
			
			prj.save();
			}catch(Exception ex){
			    MessageBox.Show(ex.Message);
			}
		}

		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(projFile.Length==0){
				saveAsToolStripMenuItem_Click(sender, e);
				return;
			}
			saveSettings();
		}

		private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
	        this.saveFile.DefaultExt=this.projExt;
	        this.saveFile.Filter="Propalyzer files (*"+this.projExt+")|*"+this.projExt+"|All files (*.*)|*.*";
	        if(this.saveFile.ShowDialog()==DialogResult.OK && saveFile.FileName.Length>0){
			  projFile=this.saveFile.FileName;
			  // The project name is the file name with its extension.
			  projName=Path.GetFileName(projFile);
			  this.saveSettings();
			}
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Dispose();
		}
//********************END OF FILE TOOLSTRIP FUNCTIONS****************************

		private void toolStripExport_Click(object sender, EventArgs e)
		{
	        this.saveFile.DefaultExt=".txt";
	        this.saveFile.Filter="ASCII-HEX text file (*.txt)|*.txt|All files (*.*)|*.*";
	       //The user canceled or somehow caused a corrupted filename so return.
	       if (this.saveFile.ShowDialog() != DialogResult.OK || saveFile.FileName.Length == 0) {
			   return;
		   }
		   // Writes one hex sample per line, separated by "\n".
		   string temp = "";
		    //We collect data from our sample bits array into a string for writing.
		   for(int i=0; i<this.bitCapArray.Count; i++){
			    temp=temp+this.bitCapArray[i]+"\n";
			}
			File.WriteAllText(this.saveFile.FileName, temp);
		}


		private void toolStripImport_Click(object sender, EventArgs e)
		{
			this.openFile.DefaultExt=".txt";
	        this.openFile.Filter="ASCII-HEX text file (*.txt)|*.txt|All files (*.*)|*.*";
	        //If the user chooses a file, read it into the string.
	        //Just return if the user cancels.
	        if (this.openFile.ShowDialog() != DialogResult.OK || openFile.FileName.Length == 0) {
		    	return;
	        }
	        // After the split, Trim removes any "\r" left on a line, and blank lines are skipped.
	        string temp = File.ReadAllText(this.openFile.FileName);
	        //Split the string anywhere we find a newline character. This should give
	        //us back the same array of bit samples we exported earlier.
	        string[] temp2 = temp.Split('\n');
	        //Clear the old samples, add the new samples, and refresh the display
	        this.bitCapArray.Clear();
	        for (int i=0; i<temp2.Length; i++) {
				if (temp2[i].Trim().Length>0)
					this.bitCapArray.Add(temp2[i].Trim());
			}
			// Resets the zoom step and the pan; xzoom keeps its value.
			this.zoom=1;
			this.sampleperiodOff=0;
			disp.Refresh();
		}

		private void tbCbPeriod_SelectedIndexChanged(object sender, EventArgs e)
		{
		  commPort.send("\r");
		  commPort.abort();	// Stop the measurement and clear Cmd flag.
		}

		private void tbCbPeriod_Click(object sender, EventArgs e)
		{
		  commPort.send("\r");
		  commPort.abort();	// Stop the measurement and clear Cmd flag.
		}


		private void hscroll_Scroll(object sender, ScrollEventArgs e)
		{
			// Applies the scroll delta only if the new offset stays between 1 and samples-1.
			int oldval=e.OldValue;
			int newval=e.NewValue-oldval;

				if((this.sampleperiodOff+newval)>0 &&
					(this.sampleperiodOff+newval)<this.samples)
						this.sampleperiodOff+=newval;

			disp.Refresh();
		}

		private void split_KeyDown(object sender, KeyEventArgs e)
		{
		  // Keyboard navigation; disp_Click moves focus to split so these keys arrive here. With
		  // Ctrl, the keys pan and zoom by ten zoom steps. Without Ctrl, they move the cursor one
		  // sample or zoom by one step around the cursor.
		  int pt1,pt2,pt3;
		  pt1=pt2=pt3=0;
		  // Pressing Ctrl alone does nothing.
		  if(e.Control && e.KeyValue!=(int)Keys.ControlKey){
		    switch (e.KeyCode){
		      case Keys.Home:
		        this.sampleperiodOff=0;
		        this.cursorx=this.xoff;
		        break;
		      case Keys.End:
		        // End pans so the last samples fill the screen. With samples 468 and
		        // getTick(727-23) = 170 at xdiv 4, the offset becomes 469-170 = 299.
		        this.sampleperiodOff=(this.samples+1);
		        pt1=this.getTick(this.disp.Width-this.xoff);
		        this.sampleperiodOff-=pt1;
		        if(this.sampleperiodOff<0)this.sampleperiodOff=0;
		        this.mousex=this.getX(this.sampleperiodOff/this.xdiv);
		        break;
		      case Keys.Right:
		        if(cursorx+10*this.zoom<this.disp.Width-1) cursorx+=10*this.zoom;
		        if((this.sampleperiodOff+10*this.zoom)<this.samples) this.sampleperiodOff+=10*this.zoom;
		        break;
		      case Keys.Left:
		        if(cursorx-10*this.zoom>0) cursorx-=10*this.zoom;
		        if((this.sampleperiodOff-10*this.zoom)>0) this.sampleperiodOff-=10*this.zoom;
		        break;
		      case Keys.Up:
		        this.xzoom+=10*this.zoom;
		        break;
		      case Keys.Down:
		        if(this.xzoom-10*this.zoom>0)this.xzoom-=10*this.zoom;
		        break;
		    }
		    this.showData(mousex);
		    disp.Refresh();
		    return;
		    }
		  switch (e.KeyCode){
			case Keys.Home:
			  this.mousex=this.xoff;
			  break;
			case Keys.End:
			  this.mousex=disp.Width-xoff+5;
			  break;
			case Keys.Right:
			  this.mousex=cursorx;
			  pt2=this.getTick(this.mousex);
			  // Moves the cursor one sample right, plus xzoom pixels when samples are wider than
			  // one pixel. Near the right edge it pans one sample instead.
			  this.mousex=this.getX((pt2>this.bitCapArray.Count-2)?(this.bitCapArray.Count-1):(pt2+1))+((xdiv>1)?this.xzoom:0);
			  if(this.mousex>disp.Width-this.xzoom-this.xoff+5){
		        if (this.sampleperiodOff<this.samples-1) this.sampleperiodOff++;
			      this.mousex=disp.Width-this.xoff;
				disp.Refresh();
			}
			  break;
			case Keys.Left:
			  this.mousex=cursorx;
			  pt2=this.getTick(this.mousex);
			  pt2=(pt2>0)?(pt2-1):0;
			  this.mousex=this.getX(pt2)+((xdiv>1)?this.xzoom:0);
			  // Near the left margin, it pans one sample back.
			  if(this.mousex<this.getX(1)){
				if (this.sampleperiodOff>0) this.sampleperiodOff--;
				disp.Refresh();
			}
			  break;
			case Keys.Up:
			  // Up and Down zoom around the cursor the same way a double click does.
			  this.xzoom+=this.zoom;
			  pt1=this.getTick(this.xoff)+this.sampleperiodOff;
			  
			  pt3=this.getTick(this.cursorx)+this.sampleperiodOff;
			  this.sampleperiodOff+=(pt3-pt1)/xzoom+1;
			  cursor(this.getX(this.sampleperiodOff), 0);
			  disp.Refresh();
			  break;
			case Keys.Down:
			  if(this.xzoom-this.zoom>0) this.xzoom-=this.zoom;
			  pt1=this.getTick(this.xoff)+this.sampleperiodOff;
			  pt3=this.getTick(this.cursorx)+this.sampleperiodOff;
			  this.sampleperiodOff+=(pt3-pt1)/xzoom+1;
			  cursor(this.getX(this.sampleperiodOff), 0);
			  disp.Refresh();
			  break;
		}
		// The readout follows mousex.
		this.showData(mousex);
	}

		private void split_KeyUp(object sender, KeyEventArgs e)
		{
		  // Ctrl+S saves straight to projFile without asking for a name.
		  if(e.Modifiers==Keys.Control && e.KeyCode == Keys.S){
		    this.saveSettings();
		  }
		 
		}

		// Show the result in a text list with other items.
		private void showList(){
		  // Refreshes only an open, visible list window, passing the samples, period, cursor
		  // sample and group tables.
		  if(this.ticklist==null)return;
		  if(!this.ticklist.Visible)return;
		  ticklist.init(this.bitCapArray, this.getPeriod(), getTick(mousex), groups, groupitems, groupcolors );
		  ticklist.Show();
		}
		
		// Show the data in a text box.
		
		private void popList_Click(object sender, EventArgs e)
		{
		  // A new list window is made on each use.
		  ticklist=new ListForm();
		  ticklist.init(bitCapArray, this.getPeriod(), this.getTick(mousex), groups, groupitems, groupcolors);
		  ticklist.Show();
		  disp.Refresh();
		}
		
		// Add ArmTrigger settings from current mouse position x.
		private void popSetTrigger_Click(object sender, EventArgs e)
		{
		  // Masks the sample under the last press with the Mask box and writes it as the trigger
		  // pattern: mask "FF" with sample "12345678" gives "78". Writing the box updates trig
		  // through its TextChanged handler.
		  int tick=this.getTick(mousex)+this.sampleperiodOff;
		  if(tick<this.bitCapArray.Count){
		    try{
		    uint bitmask=System.Convert.ToUInt32(tbMaskPattern.Text,16);
		    uint sample=System.Convert.ToUInt32(this.bitCapArray[tick].ToString(), 16);
		    this.tbTriggerPattern.Text=String.Format("{0:X}", (sample&bitmask));
		    commPort.send("\r");
			commPort.abort();	// Stop the measurement and clear Cmd flag.
		  }catch(Exception ex){
		    System.Console.WriteLine(ex.Message+"\n"+ex.StackTrace);
		  }
		}
		}
		
		// Add Arm settings from current mouse position x.
		private void popSetArm_Click(object sender, EventArgs e)
		{
		  // Same as Set Trigger, but it writes the arm pattern.
		  int tick=this.getTick(mousex)+this.sampleperiodOff;
		  if(tick<this.bitCapArray.Count){
		    try{
		    uint bitmask=System.Convert.ToUInt32(tbMaskPattern.Text,16);
		    uint sample=System.Convert.ToUInt32(this.bitCapArray[tick].ToString(), 16);
		    this.tbArmPattern.Text=String.Format("{0:X}", (sample&bitmask));
		    commPort.send("\r");
			commPort.abort();	// Stop the measurement and clear Cmd flag.
		  }catch(Exception ex){
		    System.Console.WriteLine(ex.Message+"\n"+ex.StackTrace);
		  }
		}
		}

		// Add Arm settings from current mouse position x.
		private void popSetArmTrigger_Click(object sender, EventArgs e)
		{
		  // Writes the masked sample into both the arm and trigger patterns.
		  int tick=this.getTick(mousex)+this.sampleperiodOff;
		  if(tick<this.bitCapArray.Count){
		    try{
		    uint bitmask=System.Convert.ToUInt32(tbMaskPattern.Text,16);
		    uint sample=System.Convert.ToUInt32(this.bitCapArray[tick].ToString(), 16);
		    this.tbArmPattern.Text=String.Format("{0:X}", (sample&bitmask));
		    this.tbTriggerPattern.Text=String.Format("{0:X}", (sample&bitmask));
		    commPort.send("\r");
			commPort.abort();	// Stop the measurement and clear Cmd flag.
		  }catch(Exception ex){
		    System.Console.WriteLine(ex.Message+"\n"+ex.StackTrace);
		  }
		}
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try{
				// Closes the list window together with the form.
				if(ticklist!=null){
					ticklist.Close();
					ticklist.Dispose();
				}
			}catch(Exception ex){
				System.Console.WriteLine(ex.Message+"\n"+ex.StackTrace);
		}
		}

		private void disp_Click(object sender, EventArgs e)
		{
		  // Moves focus to split so that keyboard navigation reaches split_KeyDown.
		  this.split.Focus();
		}

		private void propFreqOkToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// getPropFreq, called inside, also stores a valid frequency.
			this.initTbCbPeriod();	// Update display.
		}

//========================== Form layout.

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menu;
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator tbSep1;
		private System.Windows.Forms.ToolStripSeparator tbSep2;
		private System.Windows.Forms.ToolStripSeparator tbSep3;
		private System.Windows.Forms.ToolStrip tools;
		private System.Windows.Forms.ToolStripComboBox tbCbScale;
		/// <summary>
		/// Hidden entry whose TextChanged converts a typed period into tbCbPeriod's text.
		/// </summary>
		private System.Windows.Forms.ToolStripTextBox tbPeriodText;
		private System.Windows.Forms.ToolStripSeparator tbSep5;
		/// <summary>
		/// Drawing panel. painter renders into it, and the mouse handlers use its coordinates.
		/// </summary>
		private System.Windows.Forms.Panel disp;
		private System.Windows.Forms.ToolStripButton tbPanTrigger;
		private System.Windows.Forms.ToolStripButton tbOptions;
		private System.Windows.Forms.SplitContainer split;
		private System.Windows.Forms.TextBox tbConsole;
		private System.Windows.Forms.ToolStrip toolbits;
		private System.Windows.Forms.ToolStripButton tbBit0;
		private System.Windows.Forms.ToolStripButton tbBit1;
		private System.Windows.Forms.ToolStripButton tbBit2;
		private System.Windows.Forms.ToolStripButton tbBit3;
		private System.Windows.Forms.ToolStripButton tbBit4;
		private System.Windows.Forms.ToolStripButton tbBit5;
		private System.Windows.Forms.ToolStripButton tbBit6;
		private System.Windows.Forms.ToolStripButton tbBit7;
		private System.Windows.Forms.ToolStripButton tbBit8;
		private System.Windows.Forms.ToolStripButton tbBit9;
		private System.Windows.Forms.ToolStripButton tbBit10;
		private System.Windows.Forms.ToolStripButton tbBit11;
		private System.Windows.Forms.ToolStripButton tbBit12;
		private System.Windows.Forms.ToolStripButton tbBit13;
		private System.Windows.Forms.ToolStripButton tbBit14;
		private System.Windows.Forms.ToolStripButton tbBit15;
		private System.Windows.Forms.ToolStripButton tbBit16;
		private System.Windows.Forms.ToolStripButton tbBit17;
		private System.Windows.Forms.ToolStripButton tbBit18;
		private System.Windows.Forms.ToolStripButton tbBit19;
		private System.Windows.Forms.ToolStripButton tbBit20;
		private System.Windows.Forms.ToolStripButton tbBit30;
		private System.Windows.Forms.ToolStripButton tbBit21;
		private System.Windows.Forms.ToolStripButton tbBit22;
		private System.Windows.Forms.ToolStripButton tbBit23;
		private System.Windows.Forms.ToolStripButton tbBit24;
		private System.Windows.Forms.ToolStripButton tbBit25;
		private System.Windows.Forms.ToolStripButton tbBit26;
		private System.Windows.Forms.ToolStripButton tbBit27;
		private System.Windows.Forms.ToolStripButton tbBit28;
		private System.Windows.Forms.ToolStripButton tbBit29;
		private System.Windows.Forms.ToolStripButton tbBit31;
		/// <summary>
		/// Chooses which of show, mask, arm or trig the pin buttons edit.
		/// </summary>
		private System.Windows.Forms.ToolStripComboBox tbBitAll;
		private System.Windows.Forms.ToolStripLabel tbLabArmPattern;
		private System.Windows.Forms.ToolStripLabel tbLabTriggerPattern;
		private System.Windows.Forms.ToolStripTextBox tbArmPattern;
		private System.Windows.Forms.ToolStripTextBox tbTriggerPattern;
		private System.Windows.Forms.ToolStripLabel tbLabMaskPattern;
		private System.Windows.Forms.ToolStripTextBox tbMaskPattern;
		private System.Windows.Forms.ContextMenuStrip displayPopup;
		private System.Windows.Forms.ToolStripMenuItem portToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton tbDownload;
		private System.Windows.Forms.ToolStripMenuItem spinFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripTextBox tboxSpinFile;
		private System.Windows.Forms.ToolStripMenuItem btBrowseSpinFile;
		private System.Windows.Forms.ToolStripMenuItem propellentFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripTextBox tboxPropellent;
		private System.Windows.Forms.ToolStripMenuItem tbBrowsePropellent;
		private System.Windows.Forms.OpenFileDialog openFile;
		private System.Windows.Forms.ToolStripButton tbShowConsole;
		private System.Windows.Forms.ToolStripButton tbSnap1;
		private System.Windows.Forms.ToolStripButton tbCapture;
		private System.Windows.Forms.ToolStripLabel tbLabShow;
		private System.Windows.Forms.ToolStripTextBox tbShowPattern;
		private System.Windows.Forms.ToolStripButton tbFlipAll;
		private System.Windows.Forms.ToolStripButton tbZoomOut;
		private System.Windows.Forms.ToolStripButton tbZoomIn;
		private System.Windows.Forms.ToolStripButton tbPanLeft;
		private System.Windows.Forms.ToolStripButton tbPanRight;
		private System.Windows.Forms.StatusStrip statusBar;
		private System.Windows.Forms.ToolStripStatusLabel sbTrace;
		private System.Windows.Forms.ToolStripStatusLabel sbTime;
		private System.Windows.Forms.ToolStripStatusLabel sbTick;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton tbRefresh;
		private System.Windows.Forms.ToolStripButton tbCaptureCont;
		private System.Windows.Forms.ToolStripStatusLabel sbValue;
		private System.Windows.Forms.ToolStripMenuItem newGroupToolStripMenuItem;
		private System.Windows.Forms.ToolStripTextBox popTbNewGroup;
		private System.Windows.Forms.ToolStripMenuItem popAddToGroup;
		private System.Windows.Forms.ToolStripMenuItem popDelGroup;
		private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripStatusLabel sbXoff;
		private System.Windows.Forms.ToolStripStatusLabel sbXzoom;
		private System.Windows.Forms.ToolStripStatusLabel sbZoomFactor;
		private System.Windows.Forms.ToolStripStatusLabel sbLabPin;
		private System.Windows.Forms.ToolStripStatusLabel sbLabTick;
		private System.Windows.Forms.ToolStripStatusLabel sbLabTime;
		private System.Windows.Forms.ToolStripStatusLabel sbLabValue;
		private System.Windows.Forms.ToolStripMenuItem tbNewGroupOk;
		private System.Windows.Forms.ToolStripComboBox popCbGroup;
		private System.Windows.Forms.ToolStripMenuItem popAddToGroupOk;
		private System.Windows.Forms.ToolStripComboBox popCbDelGroup;
		private System.Windows.Forms.ToolStripMenuItem popDelGroupOk;
		private System.Windows.Forms.ToolStripMenuItem popZoomReset;
		private System.Windows.Forms.ToolStripStatusLabel sbX;
		private System.Windows.Forms.ToolStripStatusLabel sbY;
		/// <summary>
		/// Holds the "Groups:" label at index 0, then a name label and a value label for each
		/// group.
		/// </summary>
		private System.Windows.Forms.ToolStrip tbGroup;
		private System.Windows.Forms.ToolStripLabel tbGroupLabel;
		private System.Windows.Forms.ToolStripMenuItem popDeleteFromGroup;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem popDeleteAllGroups;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem mbDeleteAllGroups;
		private System.Windows.Forms.ToolStripMenuItem zoomFactorToolStripMenuItem1;
		private System.Windows.Forms.ToolStripComboBox zoomFactorCombo;
		private System.Windows.Forms.ToolStripMenuItem zoomResetToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportDataToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newProjectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importDataToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem optInvertColors;
		private System.Windows.Forms.SaveFileDialog saveFile;
		/// <summary>
		/// Sample period list. initTbCbPeriod replaces its items, and getPeriod reads its text.
		/// </summary>
		private System.Windows.Forms.ToolStripComboBox tbCbPeriod;
		private System.Windows.Forms.ToolStripMenuItem popList;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem popSetTrigger;
		private System.Windows.Forms.ToolStripMenuItem popSetArm;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem popSetArmTrigger;
		private System.Windows.Forms.ToolStripMenuItem propFreqToolStripMenuItem;
		private System.Windows.Forms.ToolStripTextBox propFreqToolStripTextBox;
		private System.Windows.Forms.ToolStripMenuItem propFreqOkToolStripMenuItem;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null){
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// Common settings of an image tool button.
		private void initImageButton(ToolStripButton b, string name, string tip, EventHandler click, System.ComponentModel.ComponentResourceManager resources)
		{
			// The image comes from the form resources under name plus ".Image".
			b.DisplayStyle=ToolStripItemDisplayStyle.Image;
			b.Name=name;
			b.Image=(Image)resources.GetObject(name+".Image");
			b.ImageTransparentColor=Color.Magenta;
			b.Size=new Size(23, 22);
			b.ToolTipText=tip;
			b.Click+=click;
		}

		// Common settings of a hex pattern entry box.
		private void initPatternBox(ToolStripTextBox t, string name, EventHandler changed, EventHandler click)
		{
			// The text is set before the handler is attached, so the initial "FFFFFFFF" does not
			// fire it.
			t.BackColor=SystemColors.ControlLightLight;
			t.Margin=new Padding(1, 1, 1, 0);
			t.Name=name;
			t.Size=new Size(56, 24);
			t.Text="FFFFFFFF";
			t.TextBoxTextAlign=HorizontalAlignment.Right;
			t.TextChanged+=changed;
			t.Click+=click;
		}

		// Common settings of a pin select button.
		private void initBitButton(ToolStripButton b, int n, System.ComponentModel.ComponentResourceManager resources)
		{
			// All pins start checked. The two-digit Text is what tbBit_Click parses into the pin
			// number.
			b.AutoSize=false;
			b.Checked=true;
			b.CheckOnClick=true;
			b.CheckState=CheckState.Checked;
			b.DisplayStyle=ToolStripItemDisplayStyle.Text;
			b.Font=new Font("Tahoma", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			b.Name="tbBit"+n;
			b.Image=(Image)resources.GetObject(b.Name+".Image");
			b.ImageTransparentColor=Color.Magenta;
			b.Margin=new Padding(1, 1, 0, 1);
			b.Size=new Size(18, 23);
			b.Text=String.Format("{0:d2}", n);
			b.TextAlign=ContentAlignment.MiddleLeft;
			b.ToolTipText="Select for display or trigger function.";
			b.Click+=new EventHandler(this.tbBit_Click);
		}

		// Common settings of a popup menu item.
		private void initMenuItem(ToolStripMenuItem m, string name, Size size, string text, EventHandler click)
		{
			// A null handler suits items that only open submenus.
			m.Name=name;
			m.Size=size;
			m.Text=text;
			if(click!=null)m.Click+=click;
		}

		/// <summary>
		/// Creates and lays out every control (menus, toolbars, pin buttons, display panel with its
		/// popup, group strip, console and status bar) and hooks each to its handler.
		/// initTbCbPeriod later replaces the fixed period list filled here, and the period text box
		/// and scale list stay hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components=new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.menu=new MenuStrip();
			this.fileToolStripMenuItem=new ToolStripMenuItem();
			this.newProjectToolStripMenuItem=new ToolStripMenuItem();
			this.openToolStripMenuItem=new ToolStripMenuItem();
			this.saveToolStripMenuItem=new ToolStripMenuItem();
			this.saveAsToolStripMenuItem=new ToolStripMenuItem();
			this.exportDataToolStripMenuItem=new ToolStripMenuItem();
			this.importDataToolStripMenuItem=new ToolStripMenuItem();
			this.exitToolStripMenuItem=new ToolStripMenuItem();
			this.viewToolStripMenuItem1=new ToolStripMenuItem();
			this.mbDeleteAllGroups=new ToolStripMenuItem();
			this.optInvertColors=new ToolStripMenuItem();
			this.zoomFactorToolStripMenuItem1=new ToolStripMenuItem();
			this.zoomFactorCombo=new ToolStripComboBox();
			this.zoomResetToolStripMenuItem=new ToolStripMenuItem();
			this.optionsToolStripMenuItem=new ToolStripMenuItem();
			this.portToolStripMenuItem=new ToolStripMenuItem();
			this.spinFileToolStripMenuItem=new ToolStripMenuItem();
			this.tboxSpinFile=new ToolStripTextBox();
			this.btBrowseSpinFile=new ToolStripMenuItem();
			this.propellentFileToolStripMenuItem=new ToolStripMenuItem();
			this.tboxPropellent=new ToolStripTextBox();
			this.tbBrowsePropellent=new ToolStripMenuItem();
			this.propFreqToolStripMenuItem=new ToolStripMenuItem();
			this.propFreqToolStripTextBox=new ToolStripTextBox();
			this.propFreqOkToolStripMenuItem=new ToolStripMenuItem();
			this.helpToolStripMenuItem=new ToolStripMenuItem();
			this.aboutToolStripMenuItem=new ToolStripMenuItem();
			this.tbSep1=new ToolStripSeparator();
			this.tbSep2=new ToolStripSeparator();
			this.tbSep3=new ToolStripSeparator();
			this.tools=new ToolStrip();
			this.tbCapture=new ToolStripButton();
			this.tbCaptureCont=new ToolStripButton();
			this.tbSnap1=new ToolStripButton();
			this.tbCbPeriod=new ToolStripComboBox();
			this.tbPanTrigger=new ToolStripButton();
			this.tbPanLeft=new ToolStripButton();
			this.tbPanRight=new ToolStripButton();
			this.tbZoomOut=new ToolStripButton();
			this.tbZoomIn=new ToolStripButton();
			this.tbPeriodText=new ToolStripTextBox();
			this.tbCbScale=new ToolStripComboBox();
			this.tbDownload=new ToolStripButton();
			this.tbShowConsole=new ToolStripButton();
			this.tbOptions=new ToolStripButton();
			this.tbSep5=new ToolStripSeparator();
			this.tbLabMaskPattern=new ToolStripLabel();
			this.tbMaskPattern=new ToolStripTextBox();
			this.tbLabArmPattern=new ToolStripLabel();
			this.tbArmPattern=new ToolStripTextBox();
			this.tbLabTriggerPattern=new ToolStripLabel();
			this.tbTriggerPattern=new ToolStripTextBox();
			this.tbLabShow=new ToolStripLabel();
			this.tbShowPattern=new ToolStripTextBox();
			this.disp=new Panel();
			this.displayPopup=new ContextMenuStrip(this.components);
			this.zoomInToolStripMenuItem=new ToolStripMenuItem();
			this.zoomOutToolStripMenuItem=new ToolStripMenuItem();
			this.popZoomReset=new ToolStripMenuItem();
			this.toolStripSeparator1=new ToolStripSeparator();
			this.popAddToGroup=new ToolStripMenuItem();
			this.popCbGroup=new ToolStripComboBox();
			this.popAddToGroupOk=new ToolStripMenuItem();
			this.popDeleteFromGroup=new ToolStripMenuItem();
			this.toolStripSeparator2=new ToolStripSeparator();
			this.newGroupToolStripMenuItem=new ToolStripMenuItem();
			this.popTbNewGroup=new ToolStripTextBox();
			this.tbNewGroupOk=new ToolStripMenuItem();
			this.popDelGroup=new ToolStripMenuItem();
			this.popCbDelGroup=new ToolStripComboBox();
			this.popDelGroupOk=new ToolStripMenuItem();
			this.popDeleteAllGroups=new ToolStripMenuItem();
			this.toolStripSeparator3=new ToolStripSeparator();
			this.popSetArm=new ToolStripMenuItem();
			this.popSetTrigger=new ToolStripMenuItem();
			this.popSetArmTrigger=new ToolStripMenuItem();
			this.toolStripSeparator4=new ToolStripSeparator();
			this.popList=new ToolStripMenuItem();
			this.split=new SplitContainer();
			this.tbGroup=new ToolStrip();
			this.tbGroupLabel=new ToolStripLabel();
			this.tbConsole=new TextBox();
			this.toolbits=new ToolStrip();
			this.tbBitAll=new ToolStripComboBox();
			this.tbRefresh=new ToolStripButton();
			this.tbFlipAll=new ToolStripButton();
			this.tbBit0=new ToolStripButton();
			this.tbBit1=new ToolStripButton();
			this.tbBit2=new ToolStripButton();
			this.tbBit3=new ToolStripButton();
			this.tbBit4=new ToolStripButton();
			this.tbBit5=new ToolStripButton();
			this.tbBit6=new ToolStripButton();
			this.tbBit7=new ToolStripButton();
			this.tbBit8=new ToolStripButton();
			this.tbBit9=new ToolStripButton();
			this.tbBit10=new ToolStripButton();
			this.tbBit11=new ToolStripButton();
			this.tbBit12=new ToolStripButton();
			this.tbBit13=new ToolStripButton();
			this.tbBit14=new ToolStripButton();
			this.tbBit15=new ToolStripButton();
			this.tbBit16=new ToolStripButton();
			this.tbBit17=new ToolStripButton();
			this.tbBit18=new ToolStripButton();
			this.tbBit19=new ToolStripButton();
			this.tbBit20=new ToolStripButton();
			this.tbBit21=new ToolStripButton();
			this.tbBit22=new ToolStripButton();
			this.tbBit23=new ToolStripButton();
			this.tbBit24=new ToolStripButton();
			this.tbBit25=new ToolStripButton();
			this.tbBit26=new ToolStripButton();
			this.tbBit27=new ToolStripButton();
			this.tbBit28=new ToolStripButton();
			this.tbBit29=new ToolStripButton();
			this.tbBit30=new ToolStripButton();
			this.tbBit31=new ToolStripButton();
			this.openFile=new OpenFileDialog();
			this.statusBar=new StatusStrip();
			this.sbLabPin=new ToolStripStatusLabel();
			this.sbTrace=new ToolStripStatusLabel();
			this.sbLabTick=new ToolStripStatusLabel();
			this.sbTick=new ToolStripStatusLabel();
			this.sbLabTime=new ToolStripStatusLabel();
			this.sbTime=new ToolStripStatusLabel();
			this.sbLabValue=new ToolStripStatusLabel();
			this.sbValue=new ToolStripStatusLabel();
			this.sbXoff=new ToolStripStatusLabel();
			this.sbXzoom=new ToolStripStatusLabel();
			this.sbZoomFactor=new ToolStripStatusLabel();
			this.sbX=new ToolStripStatusLabel();
			this.sbY=new ToolStripStatusLabel();
			this.saveFile=new SaveFileDialog();
			this.menu.SuspendLayout();
			this.tools.SuspendLayout();
			this.displayPopup.SuspendLayout();
			this.split.Panel1.SuspendLayout();
			this.split.Panel2.SuspendLayout();
			this.split.SuspendLayout();
			this.tbGroup.SuspendLayout();
			this.toolbits.SuspendLayout();
			this.statusBar.SuspendLayout();
			this.SuspendLayout();

			// menu
			this.menu.Items.AddRange(new ToolStripItem[]{
				this.fileToolStripMenuItem, this.viewToolStripMenuItem1, this.optionsToolStripMenuItem, this.helpToolStripMenuItem});
			this.menu.Location=new Point(0, 0);
			this.menu.Name="menu";
			this.menu.Size=new Size(732, 24);
			this.menu.TabIndex=0;
			this.menu.Text="menuStrip1";

			// File menu
			this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]{
				this.newProjectToolStripMenuItem, this.openToolStripMenuItem, this.saveToolStripMenuItem,
				this.saveAsToolStripMenuItem, this.exportDataToolStripMenuItem, this.importDataToolStripMenuItem,
				this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Font=new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			initMenuItem(this.fileToolStripMenuItem, "fileToolStripMenuItem", new Size(36, 20), "File", null);
			initMenuItem(this.newProjectToolStripMenuItem, "newProjectToolStripMenuItem", new Size(117, 22), "&New", new EventHandler(this.newProjectToolStripMenuItem_Click));
			initMenuItem(this.openToolStripMenuItem, "openToolStripMenuItem", new Size(117, 22), "&Open", new EventHandler(this.openToolStripMenuItem_Click));
			initMenuItem(this.saveToolStripMenuItem, "saveToolStripMenuItem", new Size(117, 22), "&Save", new EventHandler(this.saveToolStripMenuItem_Click));
			initMenuItem(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem", new Size(117, 22), "Save &As", new EventHandler(this.saveAsToolStripMenuItem_Click));
			initMenuItem(this.exportDataToolStripMenuItem, "exportDataToolStripMenuItem", new Size(117, 22), "&Export", new EventHandler(this.toolStripExport_Click));
			this.exportDataToolStripMenuItem.ToolTipText="Export Waveform Data to a Text File";
			initMenuItem(this.importDataToolStripMenuItem, "importDataToolStripMenuItem", new Size(117, 22), "&Import", new EventHandler(this.toolStripImport_Click));
			this.importDataToolStripMenuItem.ToolTipText="Import Waveform Data from a Text File";
			initMenuItem(this.exitToolStripMenuItem, "exitToolStripMenuItem", new Size(117, 22), "E&xit", new EventHandler(this.exitToolStripMenuItem_Click));
			this.exitToolStripMenuItem.ToolTipText="Exit Program";

			// View menu
			this.viewToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[]{
				this.mbDeleteAllGroups, this.optInvertColors, this.zoomFactorToolStripMenuItem1, this.zoomResetToolStripMenuItem});
			this.viewToolStripMenuItem1.Font=new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			initMenuItem(this.viewToolStripMenuItem1, "viewToolStripMenuItem1", new Size(46, 20), "View", null);
			initMenuItem(this.mbDeleteAllGroups, "mbDeleteAllGroups", new Size(168, 22), "Delete All Groups", new EventHandler(this.mbDeleteAllGroups_Click));
			this.optInvertColors.CheckOnClick=true;
			initMenuItem(this.optInvertColors, "optInvertColors", new Size(168, 22), "Invert Colors", new EventHandler(this.optInvertColors_Click));
			this.zoomFactorToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[]{this.zoomFactorCombo});
			initMenuItem(this.zoomFactorToolStripMenuItem1, "zoomFactorToolStripMenuItem1", new Size(168, 22), "Zoom Factor", null);
			this.zoomFactorCombo.DropDownStyle=ComboBoxStyle.DropDownList;
			this.zoomFactorCombo.Items.AddRange(new object[]{
				"1", "2", "3", "4", "5", "10", "15", "20", "25", "30", "40", "50", "75", "100"});
			this.zoomFactorCombo.Name="zoomFactorCombo";
			this.zoomFactorCombo.Size=new Size(121, 23);
			this.zoomFactorCombo.SelectedIndexChanged+=new EventHandler(this.zoomFactorCombo_SelectedIndexChanged);
			initMenuItem(this.zoomResetToolStripMenuItem, "zoomResetToolStripMenuItem", new Size(168, 22), "Zoom Reset", new EventHandler(this.zoomResetToolStripMenuItem_Click));

			// Options menu
			this.optionsToolStripMenuItem.CheckOnClick=true;
			this.optionsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]{
				this.portToolStripMenuItem, this.spinFileToolStripMenuItem, this.propellentFileToolStripMenuItem, this.propFreqToolStripMenuItem});
			this.optionsToolStripMenuItem.Font=new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			initMenuItem(this.optionsToolStripMenuItem, "optionsToolStripMenuItem", new Size(61, 20), "Options", null);
			initMenuItem(this.portToolStripMenuItem, "portToolStripMenuItem", new Size(163, 22), "Port Settings", new EventHandler(this.portToolStripMenuItem_Click));
			this.spinFileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]{this.tboxSpinFile, this.btBrowseSpinFile});
			initMenuItem(this.spinFileToolStripMenuItem, "spinFileToolStripMenuItem", new Size(163, 22), "Spin File", null);
			this.tboxSpinFile.Name="tboxSpinFile";
			this.tboxSpinFile.Size=new Size(100, 23);
			initMenuItem(this.btBrowseSpinFile, "btBrowseSpinFile", new Size(160, 22), "Browse", new EventHandler(this.btBrowseSpinFile_Click));
			this.propellentFileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]{this.tboxPropellent, this.tbBrowsePropellent});
			initMenuItem(this.propellentFileToolStripMenuItem, "propellentFileToolStripMenuItem", new Size(163, 22), "Propellent File", null);
			this.tboxPropellent.Name="tboxPropellent";
			this.tboxPropellent.Size=new Size(100, 23);
			initMenuItem(this.tbBrowsePropellent, "tbBrowsePropellent", new Size(160, 22), "Browse", new EventHandler(this.tbBrowsePropellent_Click));
			this.propFreqToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]{this.propFreqToolStripTextBox, this.propFreqOkToolStripMenuItem});
			initMenuItem(this.propFreqToolStripMenuItem, "propFreqToolStripMenuItem", new Size(163, 22), "Clock Frequency", null);
			this.propFreqToolStripMenuItem.ToolTipText="Clock frequency is not automatic and should be set = xtal*pll as in the Propalyzer.spin file.";
			this.propFreqToolStripTextBox.Name="propFreqToolStripTextBox";
			this.propFreqToolStripTextBox.Size=new Size(100, 23);
			this.propFreqToolStripTextBox.Text="80000000";
			initMenuItem(this.propFreqOkToolStripMenuItem, "propFreqOkToolStripMenuItem", new Size(160, 22), "Ok", new EventHandler(this.propFreqOkToolStripMenuItem_Click));

			// Help menu
			this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]{this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Font=new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			initMenuItem(this.helpToolStripMenuItem, "helpToolStripMenuItem", new Size(43, 20), "Help", null);
			initMenuItem(this.aboutToolStripMenuItem, "aboutToolStripMenuItem", new Size(108, 22), "About", new EventHandler(this.About_Click));

			this.tbSep1.Name="tbSep1";
			this.tbSep1.Size=new Size(6, 25);
			this.tbSep2.Name="tbSep2";
			this.tbSep2.Size=new Size(6, 25);
			this.tbSep3.Name="tbSep3";
			this.tbSep3.Size=new Size(6, 25);

			// tools
			this.tools.Items.AddRange(new ToolStripItem[]{
				this.tbCapture, this.tbCaptureCont, this.tbSnap1, this.tbCbPeriod, this.tbSep1,
				this.tbPanTrigger, this.tbPanLeft, this.tbPanRight, this.tbZoomOut, this.tbZoomIn,
				this.tbSep2, this.tbPeriodText, this.tbCbScale, this.tbDownload, this.tbShowConsole,
				this.tbOptions, this.tbSep5, this.tbLabMaskPattern, this.tbMaskPattern, this.tbLabArmPattern,
				this.tbArmPattern, this.tbLabTriggerPattern, this.tbTriggerPattern, this.tbLabShow, this.tbShowPattern,
				this.tbSep3});
			this.tools.Location=new Point(0, 24);
			this.tools.Name="tools";
			this.tools.Size=new Size(732, 25);
			this.tools.TabIndex=1;
			this.tbCapture.CheckOnClick=true;
			initImageButton(this.tbCapture, "tbCapture", "Capture with  Arm and Trigger Rules", new EventHandler(this.tbCapture_Click), resources);
			this.tbCaptureCont.CheckOnClick=true;
			initImageButton(this.tbCaptureCont, "tbCaptureCont", "Capture Continuously", new EventHandler(this.tbCaptureCont_Click), resources);
			this.tbSnap1.CheckOnClick=true;
			initImageButton(this.tbSnap1, "tbSnap1", "Take Snapshot of Current Activity", new EventHandler(this.tbSnap_Click), resources);
			this.tbCbPeriod.AutoSize=false;
			this.tbCbPeriod.DropDownStyle=ComboBoxStyle.DropDownList;
			this.tbCbPeriod.Items.AddRange(new object[]{
				"12 ns", "25 ns", "50 ns", "100 ns", "200 ns", "250 ns", "500 ns",
				"1 us", "2 us", "5 us", "10 us", "15 us", "20 us", "25 us", "30 us", "35 us", "40 us",
				"45 us", "50 us", "60 us", "70 us", "80 us", "90 us", "100 us", "125 us", "150 us", "175 us",
				"200 us", "225 us", "250 us", "275 us", "300 us", "350 us", "400 us", "450 us", "500 us",
				"600 us", "700 us", "800 us", "900 us",
				"1 ms", "2 ms", "3 ms", "4 ms", "5 ms", "6 ms", "7 ms", "8 ms", "9 ms", "10 ms",
				"15 ms", "20 ms", "25 ms", "30 ms", "35 ms", "40 ms", "45 ms", "50 ms", "60 ms", "70 ms",
				"80 ms", "90 ms", "100 ms", "125 ms", "150 ms", "175 ms", "200 ms", "250 ms", "300 ms",
				"400 ms", "500 ms", "600 ms", "700 ms", "800 ms", "900 ms",
				"1 s", "2 s"});
			this.tbCbPeriod.Name="tbCbPeriod";
			this.tbCbPeriod.Size=new Size(60, 23);
			this.tbCbPeriod.ToolTipText="Capture Sample Period - Affects display data only after capture. Resolution Propeller Code Dependent.";
			this.tbCbPeriod.Click+=new EventHandler(this.tbCbPeriod_Click);
			initImageButton(this.tbPanTrigger, "tbPanTrigger", "Zoom Trigger", new EventHandler(this.tbPanTrigger_Click), resources);
			initImageButton(this.tbPanLeft, "tbPanLeft", "Pan Left - Go Back in Time", new EventHandler(this.tbPanLeft_Click), resources);
			initImageButton(this.tbPanRight, "tbPanRight", "Pan Right - Go Forward in Time", new EventHandler(this.tbPanRight_Click), resources);
			initImageButton(this.tbZoomOut, "tbZoomOut", "Zoom Out - Show More Time.", new EventHandler(this.tbZoomOut_Click), resources);
			initImageButton(this.tbZoomIn, "tbZoomIn", "Zoom In - Show Less Time.", new EventHandler(this.tbZoomIn_Click), resources);
			this.tbPeriodText.AutoSize=false;
			this.tbPeriodText.Margin=new Padding(1, 5, 0, 0);
			this.tbPeriodText.Name="tbPeriodText";
			this.tbPeriodText.Padding=new Padding(0, 7, 0, 4);
			this.tbPeriodText.Size=new Size(10, 20);
			this.tbPeriodText.Text="50";
			this.tbPeriodText.TextBoxTextAlign=HorizontalAlignment.Right;
			this.tbPeriodText.ToolTipText="Sample Period - 50ns Minimum - Autoadjusted";
			this.tbPeriodText.Visible=false;
			this.tbPeriodText.Leave+=new EventHandler(this.tbPeriod_Leave);
			this.tbPeriodText.TextChanged+=new EventHandler(this.tbPeriod_TextChanged);
			this.tbCbScale.AutoSize=false;
			this.tbCbScale.DropDownStyle=ComboBoxStyle.DropDownList;
			this.tbCbScale.DropDownWidth=40;
			this.tbCbScale.Items.AddRange(new object[]{"ns", "us", "ms", "s"});
			this.tbCbScale.Name="tbCbScale";
			this.tbCbScale.Padding=new Padding(0, 0, 0, 2);
			this.tbCbScale.Size=new Size(5, 23);
			this.tbCbScale.ToolTipText="Sample Period Time Scale";
			this.tbCbScale.Visible=false;
			this.tbCbScale.SelectedIndexChanged+=new EventHandler(this.tbCbScale_SelectedIndexChanged);
			this.tbDownload.Alignment=ToolStripItemAlignment.Right;
			initImageButton(this.tbDownload, "tbDownload", "Download Analyzer", new EventHandler(this.tbDownload_Click), resources);
			this.tbDownload.Text="Download";
			this.tbShowConsole.Alignment=ToolStripItemAlignment.Right;
			this.tbShowConsole.CheckOnClick=true;
			initImageButton(this.tbShowConsole, "tbShowConsole", "Connect Serial Data to Debug Window", new EventHandler(this.tbShowConsole_Click), resources);
			this.tbOptions.Alignment=ToolStripItemAlignment.Right;
			initImageButton(this.tbOptions, "tbOptions", "Port Options", new EventHandler(this.tbOptions_Click), resources);
			this.tbOptions.Text="Options";
			this.tbSep5.Alignment=ToolStripItemAlignment.Right;
			this.tbSep5.Name="tbSep5";
			this.tbSep5.Size=new Size(6, 25);
			this.tbLabMaskPattern.Name="tbLabMaskPattern";
			this.tbLabMaskPattern.Size=new Size(35, 22);
			this.tbLabMaskPattern.Text="Mask";
			initPatternBox(this.tbMaskPattern, "tbMaskPattern", new EventHandler(this.tbMaskPattern_TextChanged), new EventHandler(this.tbMaskPattern_Click));
			this.tbLabArmPattern.Name="tbLabArmPattern";
			this.tbLabArmPattern.Size=new Size(30, 22);
			this.tbLabArmPattern.Text="Arm";
			initPatternBox(this.tbArmPattern, "tbArmPattern", new EventHandler(this.tbArmPattern_TextChanged), new EventHandler(this.tbArmPattern_Click));
			this.tbLabTriggerPattern.Name="tbLabTriggerPattern";
			this.tbLabTriggerPattern.Size=new Size(45, 22);
			this.tbLabTriggerPattern.Text="Trigger";
			initPatternBox(this.tbTriggerPattern, "tbTriggerPattern", new EventHandler(this.tbTriggerPattern_TextChanged), new EventHandler(this.tbTriggerPattern_Click));
			this.tbLabShow.Name="tbLabShow";
			this.tbLabShow.Size=new Size(36, 22);
			this.tbLabShow.Text="Show";
			this.tbLabShow.ToolTipText="Set Bit Traces to Show in Display";
			this.tbShowPattern.ToolTipText="Set Bit Traces to Show in Display";
			initPatternBox(this.tbShowPattern, "tbShowPattern", new EventHandler(this.tbShowPattern_TextChanged), new EventHandler(this.tbShowPattern_Click));

			// disp
			this.disp.Anchor=AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.disp.AutoScroll=true;
			this.disp.BackColor=Color.Black;
			this.disp.ContextMenuStrip=this.displayPopup;
			this.disp.Location=new Point(3, 24);
			this.disp.Name="disp";
			this.disp.Size=new Size(727, 305);
			this.disp.TabIndex=2;
			this.disp.DoubleClick+=new EventHandler(this.disp_DoubleClick);
			this.disp.MouseMove+=new MouseEventHandler(this.disp_MouseMove);
			this.disp.Click+=new EventHandler(this.disp_Click);
			this.disp.MouseDown+=new MouseEventHandler(this.disp_MouseDown);
			this.disp.MouseUp+=new MouseEventHandler(this.disp_MouseUp);

			// displayPopup
			this.displayPopup.Items.AddRange(new ToolStripItem[]{
				this.zoomInToolStripMenuItem, this.zoomOutToolStripMenuItem, this.popZoomReset, this.toolStripSeparator1,
				this.popAddToGroup, this.popDeleteFromGroup, this.toolStripSeparator2, this.newGroupToolStripMenuItem,
				this.popDelGroup, this.popDeleteAllGroups, this.toolStripSeparator3, this.popSetArm,
				this.popSetTrigger, this.popSetArmTrigger, this.toolStripSeparator4, this.popList});
			this.displayPopup.Name="displayPopup";
			this.displayPopup.ShowImageMargin=false;
			this.displayPopup.Size=new Size(199, 292);
			initMenuItem(this.zoomInToolStripMenuItem, "zoomInToolStripMenuItem", new Size(198, 22), "Zoom In (Also Double Click)", new EventHandler(this.zoomInToolStripMenuItem_Click));
			initMenuItem(this.zoomOutToolStripMenuItem, "zoomOutToolStripMenuItem", new Size(198, 22), "Zoom Out", new EventHandler(this.zoomOutToolStripMenuItem_Click));
			initMenuItem(this.popZoomReset, "popZoomReset", new Size(198, 22), "Zoom Reset", new EventHandler(this.popZoomReset_Click));
			this.toolStripSeparator1.Name="toolStripSeparator1";
			this.toolStripSeparator1.Size=new Size(195, 6);
			this.popAddToGroup.DropDownItems.AddRange(new ToolStripItem[]{this.popCbGroup, this.popAddToGroupOk});
			initMenuItem(this.popAddToGroup, "popAddToGroup", new Size(198, 22), "Add to Group", null);
			this.popCbGroup.DropDownStyle=ComboBoxStyle.DropDownList;
			this.popCbGroup.Name="popCbGroup";
			this.popCbGroup.Size=new Size(121, 23);
			this.popCbGroup.Sorted=true;
			this.popCbGroup.ToolTipText="Choose Group to Add Bit";
			this.popCbGroup.Paint+=new PaintEventHandler(this.popCbGroup_Paint);
			this.popCbGroup.DropDown+=new EventHandler(this.popAddToGroup_DropDown);
			initMenuItem(this.popAddToGroupOk, "popAddToGroupOk", new Size(181, 22), "Ok", new EventHandler(this.popAddToGroupOk_Click));
			initMenuItem(this.popDeleteFromGroup, "popDeleteFromGroup", new Size(198, 22), "Delete from Group", new EventHandler(this.popDeleteFromGroup_Click));
			this.toolStripSeparator2.Name="toolStripSeparator2";
			this.toolStripSeparator2.Size=new Size(195, 6);
			this.newGroupToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]{this.popTbNewGroup, this.tbNewGroupOk});
			initMenuItem(this.newGroupToolStripMenuItem, "newGroupToolStripMenuItem", new Size(198, 22), "New Group", null);
			this.newGroupToolStripMenuItem.ToolTipText="Enter New Group Name";
			this.popTbNewGroup.Name="popTbNewGroup";
			this.popTbNewGroup.Size=new Size(100, 23);
			this.popTbNewGroup.ToolTipText="New Group Name";
			this.popTbNewGroup.TextChanged+=new EventHandler(this.popTbNewGroup_TextChanged);
			initMenuItem(this.tbNewGroupOk, "tbNewGroupOk", new Size(160, 22), "Ok", new EventHandler(this.popTbNewGroupOk_Click));
			this.popDelGroup.DropDownItems.AddRange(new ToolStripItem[]{this.popCbDelGroup, this.popDelGroupOk});
			initMenuItem(this.popDelGroup, "popDelGroup", new Size(198, 22), "Delete Group", null);
			this.popCbDelGroup.DropDownStyle=ComboBoxStyle.DropDownList;
			this.popCbDelGroup.Name="popCbDelGroup";
			this.popCbDelGroup.Size=new Size(121, 23);
			this.popCbDelGroup.Sorted=true;
			this.popCbDelGroup.ToolTipText="Choose Group to Delete";
			this.popCbDelGroup.Paint+=new PaintEventHandler(this.popCbDelGroup_Paint);
			this.popCbDelGroup.DropDown+=new EventHandler(this.popDelGroup_DropDown);
			initMenuItem(this.popDelGroupOk, "popDelGroupOk", new Size(181, 22), "Ok", new EventHandler(this.popDelGroupOk_Click));
			initMenuItem(this.popDeleteAllGroups, "popDeleteAllGroups", new Size(198, 22), "Delete All Groups", new EventHandler(this.popDeleteAllGroups_Click));
			this.toolStripSeparator3.Name="toolStripSeparator3";
			this.toolStripSeparator3.Size=new Size(195, 6);
			initMenuItem(this.popSetArm, "popSetArm", new Size(198, 22), "Set Arm", new EventHandler(this.popSetArm_Click));
			initMenuItem(this.popSetTrigger, "popSetTrigger", new Size(198, 22), "Set Trigger", new EventHandler(this.popSetTrigger_Click));
			initMenuItem(this.popSetArmTrigger, "popSetArmTrigger", new Size(198, 22), "Set Arm + Trigger", new EventHandler(this.popSetArmTrigger_Click));
			this.toolStripSeparator4.Name="toolStripSeparator4";
			this.toolStripSeparator4.Size=new Size(195, 6);
			initMenuItem(this.popList, "popList", new Size(198, 22), "Show List", new EventHandler(this.popList_Click));

			// split
			this.split.Anchor=AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.split.IsSplitterFixed=true;
			this.split.Location=new Point(0, 52);
			this.split.Name="split";
			this.split.Orientation=Orientation.Horizontal;
			this.split.Panel1.Controls.Add(this.tbGroup);
			this.split.Panel1.Controls.Add(this.disp);
			this.split.Panel1MinSize=250;
			this.split.Panel2.Controls.Add(this.tbConsole);
			this.split.Panel2MinSize=0;
			this.split.Size=new Size(730, 467);
			this.split.SplitterDistance=354;
			this.split.TabIndex=3;
			this.split.KeyUp+=new KeyEventHandler(this.split_KeyUp);
			this.split.KeyDown+=new KeyEventHandler(this.split_KeyDown);

			// tbGroup
			this.tbGroup.AutoSize=false;
			this.tbGroup.BackColor=Color.FromArgb(8, 8, 8);
			this.tbGroup.Dock=DockStyle.Bottom;
			this.tbGroup.Items.AddRange(new ToolStripItem[]{this.tbGroupLabel});
			this.tbGroup.Location=new Point(0, 332);
			this.tbGroup.Name="tbGroup";
			this.tbGroup.Size=new Size(730, 22);
			this.tbGroup.TabIndex=3;
			this.tbGroupLabel.Font=new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.tbGroupLabel.ForeColor=Color.Orange;
			this.tbGroupLabel.Name="tbGroupLabel";
			this.tbGroupLabel.Size=new Size(57, 19);
			this.tbGroupLabel.Text="Groups:  ";
			this.tbGroupLabel.ToolTipText="User Defined Bit Groups";

			// tbConsole
			this.tbConsole.Anchor=AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tbConsole.Location=new Point(3, 3);
			this.tbConsole.Multiline=true;
			this.tbConsole.Name="tbConsole";
			this.tbConsole.ScrollBars=ScrollBars.Both;
			this.tbConsole.Size=new Size(727, 102);
			this.tbConsole.TabIndex=0;
			this.tbConsole.Visible=false;

			// toolbits
			ToolStripButton[] pins=new ToolStripButton[]{
				this.tbBit0, this.tbBit1, this.tbBit2, this.tbBit3, this.tbBit4, this.tbBit5, this.tbBit6, this.tbBit7,
				this.tbBit8, this.tbBit9, this.tbBit10, this.tbBit11, this.tbBit12, this.tbBit13, this.tbBit14, this.tbBit15,
				this.tbBit16, this.tbBit17, this.tbBit18, this.tbBit19, this.tbBit20, this.tbBit21, this.tbBit22, this.tbBit23,
				this.tbBit24, this.tbBit25, this.tbBit26, this.tbBit27, this.tbBit28, this.tbBit29, this.tbBit30, this.tbBit31};
			this.toolbits.Items.AddRange(new ToolStripItem[]{this.tbBitAll, this.tbRefresh, this.tbFlipAll});
			this.toolbits.Items.AddRange(pins);
			this.toolbits.Location=new Point(0, 49);
			this.toolbits.Margin=new Padding(0, 1, 0, 1);
			this.toolbits.Name="toolbits";
			this.toolbits.Size=new Size(732, 25);
			this.toolbits.TabIndex=4;
			this.tbBitAll.AutoSize=false;
			this.tbBitAll.DropDownStyle=ComboBoxStyle.DropDownList;
			this.tbBitAll.Font=new Font("Tahoma", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.tbBitAll.Items.AddRange(new object[]{"Show", "Mask", "Arm", "Trigger"});
			this.tbBitAll.Margin=new Padding(1);
			this.tbBitAll.Name="tbBitAll";
			this.tbBitAll.Size=new Size(54, 19);
			this.tbBitAll.TextAlign=ContentAlignment.MiddleLeft;
			this.tbBitAll.ToolTipText="SHOW bit traces, set trigger MASK, set trigger ARM, or set TRIGGER pattern.";
			this.tbBitAll.SelectedIndexChanged+=new EventHandler(this.tbBitAll_SelectedIndexChanged);
			this.tbBitAll.Click+=new EventHandler(this.tbBitAll_Click);
			initImageButton(this.tbRefresh, "tbRefresh", "Refresh Display", new EventHandler(this.tbRefresh_Click), resources);
			this.tbRefresh.Margin=new Padding(2, 0, 0, 0);
			this.tbRefresh.Size=new Size(23, 25);
			this.tbRefresh.Text="R";
			this.tbRefresh.TextAlign=ContentAlignment.MiddleLeft;
			this.tbFlipAll.AutoSize=false;
			this.tbFlipAll.DisplayStyle=ToolStripItemDisplayStyle.Text;
			this.tbFlipAll.Image=(Image)resources.GetObject("tbFlipAll.Image");
			this.tbFlipAll.ImageTransparentColor=Color.Magenta;
			this.tbFlipAll.Margin=new Padding(0);
			this.tbFlipAll.Name="tbFlipAll";
			this.tbFlipAll.Size=new Size(18, 22);
			this.tbFlipAll.Text="^";
			this.tbFlipAll.TextAlign=ContentAlignment.MiddleLeft;
			this.tbFlipAll.ToolTipText="Flip All Bits";
			this.tbFlipAll.Click+=new EventHandler(this.tbFlipAll_Click);
			for(int i=0;i<pins.Length;i++)
				initBitButton(pins[i], i, resources);

			// statusBar
			this.statusBar.Items.AddRange(new ToolStripItem[]{
				this.sbLabPin, this.sbTrace, this.sbLabTick, this.sbTick, this.sbLabTime, this.sbTime,
				this.sbLabValue, this.sbValue, this.sbXoff, this.sbXzoom, this.sbZoomFactor, this.sbX, this.sbY});
			this.statusBar.Location=new Point(0, 520);
			this.statusBar.Name="statusBar";
			this.statusBar.Size=new Size(732, 24);
			this.statusBar.TabIndex=5;
			this.sbLabPin.Font=new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.sbLabPin.Name="sbLabPin";
			this.sbLabPin.Size=new Size(27, 19);
			this.sbLabPin.Text="Pin ";
			this.sbLabPin.TextAlign=ContentAlignment.MiddleLeft;
			this.sbTrace.AutoSize=false;
			this.sbTrace.BackColor=SystemColors.ControlLight;
			this.sbTrace.BorderSides=ToolStripStatusLabelBorderSides.Right;
			this.sbTrace.BorderStyle=Border3DStyle.Etched;
			this.sbTrace.Name="sbTrace";
			this.sbTrace.Size=new Size(20, 19);
			this.sbTrace.ToolTipText="Pin Trace Number";
			this.sbLabTick.Font=new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.sbLabTick.Name="sbLabTick";
			this.sbLabTick.Size=new Size(29, 19);
			this.sbLabTick.Text="Tick";
			this.sbTick.AutoSize=false;
			this.sbTick.BackColor=SystemColors.ControlLight;
			this.sbTick.BorderSides=ToolStripStatusLabelBorderSides.Right;
			this.sbTick.BorderStyle=Border3DStyle.Etched;
			this.sbTick.Name="sbTick";
			this.sbTick.Size=new Size(25, 19);
			this.sbTick.ToolTipText="Sample Tick Number";
			this.sbLabTime.Font=new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.sbLabTime.Name="sbLabTime";
			this.sbLabTime.Size=new Size(34, 19);
			this.sbLabTime.Text="Time";
			this.sbTime.AutoSize=false;
			this.sbTime.BackColor=SystemColors.ControlLight;
			this.sbTime.BorderSides=ToolStripStatusLabelBorderSides.Right;
			this.sbTime.BorderStyle=Border3DStyle.Etched;
			this.sbTime.Name="sbTime";
			this.sbTime.Size=new Size(60, 19);
			this.sbTime.ToolTipText="Sample Time";
			this.sbLabValue.Font=new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.sbLabValue.Name="sbLabValue";
			this.sbLabValue.Size=new Size(37, 19);
			this.sbLabValue.Text="Value";
			this.sbValue.AutoSize=false;
			this.sbValue.BackColor=SystemColors.ControlLight;
			this.sbValue.BorderSides=ToolStripStatusLabelBorderSides.Right;
			this.sbValue.Name="sbValue";
			this.sbValue.Size=new Size(64, 19);
			this.sbValue.ToolTipText="Sample Value";
			this.sbXoff.Name="sbXoff";
			this.sbXoff.Size=new Size(19, 19);
			this.sbXoff.Text="00";
			this.sbXoff.Visible=false;
			this.sbXzoom.Name="sbXzoom";
			this.sbXzoom.Size=new Size(19, 19);
			this.sbXzoom.Text="00";
			this.sbXzoom.Visible=false;
			this.sbZoomFactor.Name="sbZoomFactor";
			this.sbZoomFactor.Size=new Size(19, 19);
			this.sbZoomFactor.Text="00";
			this.sbZoomFactor.Visible=false;
			this.sbX.Name="sbX";
			this.sbX.Size=new Size(25, 19);
			this.sbX.Text="000";
			this.sbX.Visible=false;
			this.sbY.Name="sbY";
			this.sbY.Size=new Size(25, 19);
			this.sbY.Text="000";
			this.sbY.Visible=false;

			// MainForm
			this.AutoScaleDimensions=new SizeF(6F, 13F);
			this.AutoScaleMode=AutoScaleMode.Font;
			this.ClientSize=new Size(732, 544);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.toolbits);
			this.Controls.Add(this.split);
			this.Controls.Add(this.tools);
			this.Controls.Add(this.menu);
			this.Icon=(Icon)resources.GetObject("$this.Icon");
			this.MainMenuStrip=this.menu;
			this.MinimumSize=new Size(250, 250);
			this.Name="MainForm";
			this.Text="Propalyzer";
			this.FormClosing+=new FormClosingEventHandler(this.MainForm_FormClosing);
			this.menu.ResumeLayout(false);
			this.menu.PerformLayout();
			this.tools.ResumeLayout(false);
			this.tools.PerformLayout();
			this.displayPopup.ResumeLayout(false);
			this.split.Panel1.ResumeLayout(false);
			this.split.Panel2.ResumeLayout(false);
			this.split.Panel2.PerformLayout();
			this.split.ResumeLayout(false);
			this.tbGroup.ResumeLayout(false);
			this.tbGroup.PerformLayout();
			this.toolbits.ResumeLayout(false);
			this.toolbits.PerformLayout();
			this.statusBar.ResumeLayout(false);
			this.statusBar.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

}
}
