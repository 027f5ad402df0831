/*
 * Wraps a SerialPort for a WinForms form. init configures the port from CommOptions, or applies
 * defaults, shows the options form and returns false. RxData, the DataReceived handler, appends
 * incoming text to a shared string buffer and echoes it to a console TextBox through BeginInvoke.
 * send and sendx empty that buffer before writing. expect, sendx and wait then poll the buffer for
 * a substring, waiting with pause, which sleeps while pumping Application.DoEvents.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;


namespace CsharpApplication

{
    class CommPort
    {
        TextBox tbconsole;
        SerialPort comport;
        /// <summary>
        /// Holds all text received since the last send, sendx or flush; expect, sendx and wait
        /// search it, and getBuffer returns it.
        /// </summary>
        string buffer;
        string conbuffer;
        MyRegistry myreg;
        CommOptions copts;
        bool consoleConnected;
        public bool abortrx;
        public CommPort()
        {
            myreg = new MyRegistry();
            copts = new CommOptions();
        }

        /// <summary>
        /// Init CommPort class
        /// </summary>
        /// <param name="port">SerialPort reference</param>
        public bool init(SerialPort port, System.Windows.Forms.TextBox tb)
        {
            comport = port;
            tbconsole = tb;
            // An empty saved port name means no options exist yet, so the port gets defaults and
            // the options form opens. The false return tells the caller the port is not configured
            // from saved options.
            if (copts.getCommPort().Length == 0)
            {
              // Set defaults:
              comport.PortName = "COM1";
              comport.BaudRate = 115200;
              comport.Parity = Parity.None;
              comport.DataBits = 8;
              comport.StopBits = StopBits.One;
              comport.Handshake = Handshake.None; 
              // Display CommOptions form
              copts = new CommOptions();
              copts.TopMost = true;
              copts.Show();   
              return false;
            }
            // Only the port name and speed come from the saved options; framing is fixed at 8 data
            // bits, no parity, one stop bit and no handshake.
            comport.PortName = copts.getCommPort();
            comport.BaudRate = copts.getSpeed();
            comport.Parity = Parity.None;
            comport.DataBits = 8;
            comport.StopBits = StopBits.One;
            comport.Handshake = Handshake.None; 
            comport.ReadTimeout = 500;
            comport.WriteTimeout = 500;
            comport.ReadBufferSize = 10000;    
            return true;
        }

        public void open()
        {
          comport.Open();
        }

        public void close()
        {
          comport.Close();
        }

        public void setConsoleConnected(bool val)
        {
          consoleConnected = val;
        }

        public bool isConsoleConnected()
        {
          return consoleConnected;
        }
        
        public delegate void InvokeDelegate(string chunk);

        // Load any updates
        public void InvokeRxUpdate(string chunk)
        {
            tbconsole.Text += chunk;
        }
      
        //Receive data from serial port
        public void RxData(object sender, SerialDataReceivedEventArgs e)
        {
            string tmp = "";
            try
            {
                // The 20 ms sleep lets more of a reply arrive so one event collects it; the loop
                // then reads until no bytes are left waiting.
                System.Threading.Thread.Sleep(20); // Wait for to read all bytes
                do
                {
                    tmp += comport.ReadExisting();
                }
                while (comport.BytesToRead > 0);
                buffer += tmp;
                if (consoleConnected)
                {
                  // Bare CR becomes CRLF so the TextBox shows line breaks. conbuffer holds only
                  // this chunk, which is handed to the UI thread through BeginInvoke.
                  conbuffer = tmp.Replace("\r", "\r\n");
                  tbconsole.BeginInvoke(new InvokeDelegate(InvokeRxUpdate), conbuffer);
                }
                Application.DoEvents();
            }
            catch (Exception z)
            {
                // Read errors, such as the port closing mid-read, are only written to the console,
                // so the text read so far in this call is lost.
                Console.WriteLine(z.ToString());
            }
        }

        public bool rxReady()
        {
            return buffer.Length > 0;
        }

        public void flush()
        {
            buffer = "";
        }
        
        public string getBuffer()
        {
            return buffer;
        }
        
        public void send(string s)
        {
            buffer = "";// Empty RX buffer
            abortrx = false;
            if (comport.IsOpen)
            {
              // Outgoing text is echoed straight into the console TextBox, so it appears
              // interleaved with received text.
              comport.Write(s);
              if (consoleConnected)
                 tbconsole.Text += s;
            }
        }

        // Wait for a key while listening for serial input
        public string expect(string s, int timeout)
        {
            // timeout counts passes of pause(1), so it is a lower bound in milliseconds. On a
            // match the whole buffer is returned, not just the match; otherwise null.
            while (timeout-- > 0)
            {                
              if (buffer.IndexOf(s) >= 0)
              {// Found the string!
                if (consoleConnected)
                {
                   tbconsole.SelectionStart = tbconsole.Text.Length;
                   tbconsole.ScrollToCaret();
                }
                return buffer;
              }
              pause(1);
            }
            return null;
        }
        
        // Send command and wait timeout for expected response. Return null if not found
        public string sendx(string snd, string exp, int timeout)
        {
            // Here timeout counts 50 ms passes, and the do-while checks timeout+1 times; timeout
            // 20 gives 21 checks, about 1.05 s. A closed port returns null without writing.
            buffer = "";// Empty RX buffer
            abortrx = false;
            if (comport.IsOpen)
            {
              comport.Write(snd);
              if (consoleConnected)
                 tbconsole.Text += snd;
              do
              {
                pause(50);
                if (buffer.IndexOf(exp) >= 0)
                {
                  if (consoleConnected)
                  {
                     tbconsole.SelectionStart = tbconsole.Text.Length;
                     tbconsole.ScrollToCaret();
                  }
                  return buffer;
                }
              }
              while (timeout-- > 0);
            }
            return null;
        }

        public void abort()
        {
           comport.Close();
        }
        
        // Wait for expected string without sending anything
        public string wait(string s)
        {
           // Has no timeout; it ends only on a match or when the port closes, for example through
           // abort, and then returns whatever the buffer holds.
           while (comport.IsOpen)
           {
              pause(1);
              if (buffer.IndexOf(s) >= 0)
              {
                if (consoleConnected)
                {
                   tbconsole.SelectionStart = tbconsole.Text.Length;
                   tbconsole.ScrollToCaret();
                }
                return buffer;
              }
              Application.DoEvents();
           }
           return buffer;// return what we have
        }

        public void cycleDTR(int delay)
        {
          try
          {
            // The port's open state is remembered so a port opened here is closed again
            // afterwards; DTR stays high for delay milliseconds.
            bool b = comport.IsOpen;
            if (!b)
              open();            
            comport.DtrEnable = true;
            pause(delay);
            comport.DtrEnable = false;
            if (!b)
               close();
          }
          catch (Exception e)
          {
            MessageBox.Show("DTR cycle error " + e.Message);
          }
        }

        /// <summary>        
        /// Wait for all bytes to send before returning
        /// </summary>
        public void waitSend()
        {
          while (comport.BytesToWrite > 0)
            Application.DoEvents();
        }

        //Wait for specified time without serial port being blocked
        public void pause(int msdelay)
        {
          // The wait is split into whole seconds and a remainder: 2500 gives two 1 s sleeps, then
          // 500 ms. Between seconds, events are pumped and a closed port stops the loop, though
          // the remainder is still slept.
          int seconds = msdelay/1000;
          try
          {
            Application.DoEvents();
            while (seconds-- > 0)
            {
              Thread.Sleep(1000);
              Application.DoEvents();
              if (!comport.IsOpen) break;
            }
            Thread.Sleep(msdelay % 1000);
            Application.DoEvents();
          }
          catch (Exception e) 
          {
            Console.WriteLine("Pause error " + e.Message);
          }
        }
    }
}
