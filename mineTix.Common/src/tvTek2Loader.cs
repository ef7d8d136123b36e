using System;
using System.Threading;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.IO;

namespace mineTix.Common
{
	/// <summary>
	/// Transfers ROM files to TPU units using the Loader Application protocol.
	/// </summary>
	public class tvTek2Loader
	{
		// help variables
		static Socket socket;
		/// <summary>
		/// These fields are static, so every loader instance shares one socket, one receive table
		/// and one count of open instances.
		/// </summary>
		static Hashtable rxChannel;
		static int instanceCount;

		// event handler
		private tvProgressEventHandler loadProgress;
		
		// loader control/state variables
		// threads for receiving and transferring respectively
		Thread loaderRcvr;
		Thread loaderTransfer;
		
		// IP addresses and end points
		// address is the multicast group address
		private IPAddress address;
		IPEndPoint	localEndPoint;

		// dynamic lists
		ArrayList LIDs;

		// sequence number - can be pretty much anything
		int _sequence;

		// loader status
		static LoadState _state;
		/// <summary>
		/// -1 after a command means no status reply has been decoded yet.
		/// </summary>
		int _status;
		int _transferred;
		int _xmtBlkCnt;
		int _rcvBlkCnt;
		int _errCnt;
		int _percentDone;
		static string _targetFile;
		int _targetLID;
		string _serialNumber;

		// mutex needed for ensuring thread safety (this is a multithreaded application)
		System.Threading.Mutex	_transferFlag;

		// struct for storing attached unit IDs
		public struct unitItem
		{
			public int LID;
			public string LIDString;
			public string IP;
		}

		// transmit states
		enum LoadState
		{
			Ready	= 0,
			Loading = 1, 
			Done	= 2,
			Error	= 3,
			Retry	= 4
		}

		// loader commands
		enum LoaderCommand
		{
			Status		= 0,
			SetIP		= 1,
			Invalidate	= 2, 
			LoadMode	= 3,
			NewCode		= 4,
			Dump		= 5,
			Erase		= 6,
			ErasePGM	= 7,
			EraseEE		= 8,
			Reset		= 9
		};

		// loader error masks
		const int XTEA_RCD_SIZE	= 24;
		const bool BUSY		= true;
		const bool READY	= false;
		const int status_loc	= 16;
		const int target_id_loc	= 10;
		const int target_ip_loc	= 12;

		const int RstVector	= 0x8000;
		// (Last code record received was a reset vector for program memory)
		const int LDR_Mode	= 0x4000;
		// (Loader is in program mode)
		const int No_Code	= 0x2000;
		// (There is currently no code loaded in the TPU)
		const int Ldr_Err	= 0x1000;
		// (Indicates that a loader error condition exists - one or more of the following bits is set)
		const int LdrLenErr	= 0x0800;
		// (Transferred length exceeds available program memory or user EEPROM)
		const int MCastPkt	= 0x0400;
		// (Loader requested a dump or erase using a multicast IP address)
		const int Ldr_FErr	= 0x0200;
		// (Authenticate/Verify Protocol Hopped)
		const int Type_Err	= 0x0100;
		// (Invalid record type)
		const int ID_Rcd	= 0x0080;
		// (Contains the target TPU’s UID. Occurs only if Loader Mode is set)
		const int ChkSumErr	= 0x0040;
		// (Checksum Error)
		const int HiAddrErr	= 0x0020;
		// (Address Error – Program Memory addressed above 20000)
		const int PrgRcdDn	= 0x0010;
		// (Ready to load Program Code Record)
		const int PrgDone	= 0x0008;
		// (Burner is currently executing an Erase or Burn command)
		const int WR_EEPROM	= 0x0004;
		// (An attempt was made to write to the User EEProm via a Code Record)
		const int T4_Error	= 0x0002;
		// (An unexpected Loader Timer 4 Event occurred – fatal error)
		const int Rd_Done	= 0x0001;
		// (EEPROM dump done)

		// send and receive port
		const int PORT = 16388;

		/// <summary>
		/// A record is resent while the retry counter stays at or below this value. With the
		/// post-increment test that allows up to four resends before the load fails.
		/// </summary>
		const int MAX_RETRIES = 3;

		private DateTime loadTimeOut;
		private int retryCount;

		/// <summary>
		/// Creates an instance of the class and initializes the object 
		/// for transferring the a file to the requested TEKTOUCH unit using 
		/// the Loader Application protocol.
		/// </summary>
		public tvTek2Loader()
		{
			// Only the first instance creates and binds the shared socket to port 16388; later
			// instances reuse it.
			if(socket == null)
			{
				// create datagram socket
				socket = new Socket(AddressFamily.InterNetwork, 
					SocketType.Dgram, ProtocolType.Udp);
				// localEndPoint is set only by the instance that creates the socket, so it stays
				// null in the others.
				localEndPoint = new IPEndPoint(IPAddress.Any, PORT);
				// Shared, so a TPU on the same machine can listen on the port as well.
				socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
				socket.Bind(localEndPoint);
			}

			// default multicast address
			address = IPAddress.Parse("230.10.10.11");

			LIDs = new ArrayList();
			// Each new instance replaces the shared receive table, which affects any receive
			// thread that is already running.
			rxChannel = new Hashtable();

			_sequence = 0;
			// The count lets Close know when the last instance is gone, so the shared socket can
			// be closed.
			instanceCount++;

			// receive response handler thread
			if(instanceCount == 1)
				_state = LoadState.Ready;
			_transferFlag = new Mutex();
			// The receive thread starts immediately and blocks on the shared socket until a
			// datagram arrives or the socket is closed.
			loaderRcvr = new Thread(new ThreadStart(tvTekReceiveThread));
			loaderRcvr.Start();
		}

		/// <summary>
		/// Closes the socket connection for this instance and sets the instance count.
		/// If all instances are closed the Socket will be close.
		/// </summary>
		public void Close()
		{
			// Aborting the thread stops response decoding for this instance. The socket closes
			// only when the count reaches zero.
			loaderRcvr.Abort();
			instanceCount--;
			if(instanceCount == 0)
			{
				socket.Close();
				socket = null;
			}
		}
		
		/// <summary>
		/// The Loader Status (Property)
		/// </summary>
		public int Status
		{
			get
			{
				return _status;
			}
		}

		/// <summary>
		/// The Percentage of the file transfered (0 to 100) as a percentage (Property)
		/// </summary>
		public int PercentDone
		{
			get
			{
				return _percentDone;
			}
		}

		/// <summary>
		/// (write-only) The Transfer Progress Event Handler (Progress Event)
		/// </summary>
		public tvProgressEventHandler LoadProgress
		{
			set
			{
				loadProgress = value;
			}
		}

		/// <summary>
		///  Create and transmit Loader Application commands
		/// retreives the loader status of the unit whose LID matches the parameter passed in.
		/// </summary>
		/// <param name="LID">The 16-bit value that uniquely identifies a TPU within a network</param>
		/// <returns>True if the loader is in ready state</returns>
		public bool tvTek2GetStatus(int LID)
		{
			_targetLID = LID;
			// Packet layout: 0x5A 0xA5 marker, LID high byte and low byte, sequence high byte and
			// low byte, then the command byte. For example, LID 0x0102 with sequence 5 gives 5A A5
			// 01 02 00 05 00.
			byte[] data = new byte[7]{0x5A,0xA5,(byte)((LID>>8)&0xFF),(byte)(LID & 0xFF),(byte)((_sequence>>8)&0xFF), (byte)(_sequence & 0xFF),(byte)LoaderCommand.Status};
			// The unit list is cleared before the multicast query so that only units answering
			// this query are collected.
			LIDs.Clear();
			tvTek2SendPacket(socket,"230.10.10.11", PORT, data);
			_sequence++;
			_status = -1;
			// The half-second pause lets replies arrive and be added to the unit list. The method
			// returns true whether or not any unit answered.
			Thread.Sleep(500);
			return true;
		}

		/// <summary>
		///  Create and transmit Loader Application commands
		/// </summary>
		/// <param name="LID">The 16-bit value that uniquely identifies a TPU within a network</param>
		/// <returns>True command was delivered</returns>
		public bool tvTek2SetCapture(int LID)
		{
			_targetLID = LID;
			byte[] data = new byte[7]{0x5A,0xA5,(byte)((LID>>8)&0xFF),(byte)(LID & 0xFF),(byte)((_sequence>>8)&0xFF), (byte)(_sequence & 0xFF),(byte)LoaderCommand.LoadMode};
			tvTek2SendPacket(socket,"230.10.10.11", PORT, data);
			_sequence++;
			_status = -1;
			// The one-second pause gives the unit time to enter loader mode before the caller
			// continues.
			Thread.Sleep(1000);
			return true;
		}

		/// <summary>
		///  Create and transmit Loader Application commands
		/// </summary>
		/// <param name="LID">The 16-bit value that uniquely identifies a TPU within a network</param>
		/// <returns>True if command was sent</returns>
		public bool tvTek2Reset(int LID)
		{
			_targetLID = LID;
			byte[] data = new byte[7]{0x5A,0xA5,(byte)((LID>>8)&0xFF),(byte)(LID & 0xFF),(byte)((_sequence>>8)&0xFF), (byte)(_sequence & 0xFF),(byte)LoaderCommand.Reset};
			tvTek2SendPacket(socket,"230.10.10.11", PORT, data);
			_sequence++;
			return true;
		}

		/// <summary>
		///  returns a list of IDs if the last GET STATUS pass was successful.
		///  the units are listed in a struct comprised of the LID, string version of the LID and the IP address
		/// </summary>
		/// <returns>ArrayList of LIDs, LID strings and Ip addresses (unitItem)</returns>
		public ArrayList tvTek2GetIDs()
		{
			return LIDs;
		}

		/// <summary>
		///  returns true if the specified LID is found in the list of LIDs
		/// </summary>
		public bool tvFindLID(int lid)
		{
			foreach(object o in LIDs)
			{
				if(((unitItem)o).LID == lid)
					return true;
			}
			return false;
		}

		private void tvTekReceiveThread()
		{
			// Replies are read into a 256-byte buffer (Type_Err reused as a length). A datagram
			// larger than this makes ReceiveFrom throw, which ends the receive loop.
			byte[] rxdata = new byte[Type_Err];
			byte[] hdata;
			EndPoint RemoteEP = new IPEndPoint(address, PORT);
			int	 sourceLID;
			
			while(true)
			{
				try
				{
					socket.ReceiveFrom(rxdata, ref RemoteEP);
					// Replies are filed by the LID in bytes 10 and 11. A later reply from the same
					// LID overwrites the stored copy before it is decoded.
					sourceLID = ((rxdata[target_id_loc]<<8) | rxdata[target_id_loc+1]) & 0xFFFF;
					if(!rxChannel.ContainsKey(sourceLID))
					{
						hdata = new byte[Type_Err];
						rxdata.CopyTo(hdata,0);
						rxChannel.Add(sourceLID,hdata);
					}
					else
					{
						rxdata.CopyTo((byte[]) rxChannel[sourceLID],0);
					}

					// decode and process response
					tvDecodeResponse();
				}
				catch
				{
					// Any receive error, including the one raised when the socket is closed or the
					// thread is aborted, ends the thread permanently.
					break;
				}
			}
		}

		private void tvDecodeResponse()
		{
			// when the load is transferring and a response comes back, don't process it
			// because it is coming too fast and it causes the load to crash
			_transferFlag.WaitOne();
			// The state is copied under the mutex so that the NewCode check below uses a
			// consistent value.
			LoadState thisState = _state;
			_transferFlag.ReleaseMutex();

			// Only replies from the current target LID are decoded. Replies from other units stay
			// in the table until that LID becomes the target.
			if(!rxChannel.ContainsKey(_targetLID))
				return;

			byte[] data = (byte[]) rxChannel[_targetLID];

			switch((LoaderCommand) data[6])
			{
				case LoaderCommand.Status:
					// The status word is big-endian at bytes 16 and 17.
					_status = (data[status_loc]<<8) | data[status_loc+1];
					
					// if an error has occured and we are in the loading stage, 
					// cancel the transfer
					if((_status & (Ldr_Err | LdrLenErr | Ldr_FErr | ChkSumErr | T4_Error)) != 0 && _state == LoadState.Loading)
					{
						_transferFlag.WaitOne();
						_state = LoadState.Error;
						_transferFlag.ReleaseMutex();
						_errCnt+=1;
					}

					// store received ids
					unitItem uitem = new unitItem();
					uitem.LID = ((data[target_id_loc]<<8) | data[target_id_loc+1]) & 0xFFFF;
					uitem.LIDString = string.Format("{0:X} {1:X}",data[target_id_loc],data[target_id_loc+1]);
					uitem.IP  = data[target_ip_loc].ToString() + "." + data[target_ip_loc+1].ToString() + 
						"." + data[target_ip_loc+2].ToString() + "." + data[target_ip_loc+3].ToString();
					// only add IDs once
					if (!LIDs.Contains(uitem))
					{
						LIDs.Add(uitem);
					}
					break;
				case LoaderCommand.LoadMode:
					_status = (data[status_loc]<<8) | data[status_loc+1];
					break;
				case LoaderCommand.NewCode:
					// Acknowledgements that arrive outside Loading are ignored, so a late reply
					// cannot release the next record.
					if(thisState == LoadState.Loading)
					{
						_status = (data[status_loc]<<8) | data[status_loc+1];
						if((_status & (Ldr_Err | LdrLenErr | Ldr_FErr | ChkSumErr | T4_Error)) != 0)
						{
							_transferFlag.WaitOne();
							_state = LoadState.Error;
							_transferFlag.ReleaseMutex();
							_errCnt+=1;
						}
						else
						{
							_transferFlag.WaitOne();
							// Returning to Ready releases the transfer thread so it can send the
							// next record. Resetting retryCount gives each record its own retry
							// budget.
							_state = LoadState.Ready;
							_transferFlag.ReleaseMutex();
							_rcvBlkCnt += 1;
							retryCount = 0;
						}
					}
					break;
			}
			// The entry is removed once decoded, so each reply is handled at most once.
			rxChannel.Remove(_targetLID);
		}

		/// <summary>
		/// Returns false when the address cannot be parsed or the send throws. Callers in this
		/// class ignore the result.
		/// </summary>
		private bool tvTek2SendPacket(Socket socket, string ipAddress, int port, byte[] txData)
		{
			IPAddress ipAddr = null;

			// check for a valid ip address
			try
			{
				ipAddr = IPAddress.Parse(ipAddress);
			}
			catch
			{
				return false;
			}

			IPEndPoint remoteEndPoint = new IPEndPoint(ipAddr, port);
			
			// send the data
			try
			{
				socket.SendTo(txData, remoteEndPoint);
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Transfer a file to a TPU unit with the matching LID (Locical ID)
		/// </summary>
		/// <param name="fileName">The XTEA binary file to transfer</param>
		/// <param name="LID">The 16-bit value that uniquely identifies a TPU within a netowrk</param>
		/// <param name="serialNumber">the serial number to transfer to</param>
		/// <returns>True on success</returns>
		public bool ROMTransfer(string fileName, int LID, string serialNumber)
		{
			_targetFile = fileName;
			_targetLID = LID;
			// Each 10% mark raises the progress event once; a mark is removed from progressList
			// after it fires.
			int[] progressMarks = new int[]{10,20,30,40,50,60,70,80,90,100};
			ArrayList progressList = new ArrayList();
			foreach(int i in progressMarks)
				progressList.Add(i);
			_serialNumber = serialNumber;

			// setup and start load process
			_state = LoadState.Ready;
			loaderTransfer = new Thread(new ThreadStart(tvTekTransferThread));
			loaderTransfer.Start();

			_transferFlag.WaitOne();
			LoadState thisState = _state;
			_transferFlag.ReleaseMutex();

			// This loop polls continuously without sleeping until the transfer thread sets Done or
			// Error.
			while(thisState != LoadState.Done && thisState != LoadState.Error)
			{
				_transferFlag.WaitOne();
				thisState = _state;
				_transferFlag.ReleaseMutex();

				// check for timeout
				if(thisState == LoadState.Loading)
				{
					// After 15 seconds with no acknowledgement, Retry makes the transfer thread
					// resend the same record.
					if(DateTime.Now > loadTimeOut)
					{
						// signal retry
						_transferFlag.WaitOne();
						_state = LoadState.Retry;
						_transferFlag.ReleaseMutex();
					}
				}

				// if its time, notify progress event
				if(loadProgress != null)
				{
					foreach(int p in progressMarks)
					{
						// _percentDone can jump past several marks at once, in which case each
						// passed mark fires a separate event showing the same percentage.
						if(progressList.Contains(p) && _percentDone >= p)
						{
							progressList.Remove(p);
							try
							{
								loadProgress(this, new tvProgressEventArgs(_serialNumber, "TekMonitor Loading: ", "ROM File Loading - "+_percentDone.ToString()+"%"));
							}
							catch(Exception exc){ exc.ToString();}
						}
					}
				}
			}

			// was transfer successful
			if(thisState == LoadState.Done)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Thread for transfering data to the TPU being loaded
		/// </summary>
		public void tvTekTransferThread()
		{
			FileStream inFile;
			int xtea_rcd_size = 0;
			int bytes_read = 0;

			// open file and get the length
			try
			{
				inFile = File.OpenRead(_targetFile);
			}
			catch(Exception)
			{
				_transferFlag.WaitOne();
				_state = LoadState.Error;
				_transferFlag.ReleaseMutex();
				tvTek2Reset(_targetLID);
				this.Close();
				return;
			}
			// Files longer than int range would overflow this cast and the percentage calculation.
			int inFileLength = (int)inFile.Length;

			bytes_read = 0;

			byte[] rcd = new byte[XTEA_RCD_SIZE];
			byte[] tx_buff = new byte[7]{0x5A,0xA5,(byte)((_targetLID>>8)&0xFF),(byte)(_targetLID & 0xFF),(byte)((_sequence>>8)&0xFF), (byte)(_sequence & 0xFF),(byte)LoaderCommand.NewCode};

			LoadState thisState;

			while(true)
			{
				// if the loader is currently loading data, just wait for it to finish, try again
				_transferFlag.WaitOne();
				thisState = _state;
				_transferFlag.ReleaseMutex();
				// The thread waits here until the receiver sets Ready or Error, or the monitor
				// loop sets Retry.
				while(thisState == LoadState.Loading)
				{
					_transferFlag.WaitOne();
					thisState = _state;
					_transferFlag.ReleaseMutex();
				}

				// the receiver reported an error, stop sending records
				if(thisState == LoadState.Error)
				{
					inFile.Close();
					break;
				}
 
				// if we have a retry situation, resend the last record or bomb out
				if(thisState == LoadState.Retry)
				{
					// On retry no new data is read. bytes_read still holds the last record's
					// length, so the same record is sent again.
					if(retryCount++ > MAX_RETRIES)
					{
						inFile.Close();
						_transferFlag.WaitOne();
						_state = LoadState.Error;
						_transferFlag.ReleaseMutex();
						break;
					}
				}
				else
				{
					// read up to 24 bytes at a time - source file is in xtea records of 24 bytes
					bytes_read = inFile.Read(rcd, 0, XTEA_RCD_SIZE-xtea_rcd_size);
					_transferred += bytes_read;
					if(inFileLength > 0)
						_percentDone = (int)((_transferred * 100) / inFileLength);
				}

				xtea_rcd_size = xtea_rcd_size + bytes_read;

				// if end of file, done
				if (bytes_read == 0)
				{
					inFile.Close();
					_transferFlag.WaitOne();
					_state = LoadState.Done;
					_transferFlag.ReleaseMutex();
					// The pause gives the monitor loop time to see Done before Close and the reset
					// run.
					Thread.Sleep(2000);
					break;
				}
										//if not end of file, send the record
					else if (xtea_rcd_size <= XTEA_RCD_SIZE)
					{
						// insert sequence and load command
						byte[] tx_data = new byte[tx_buff.Length+xtea_rcd_size];
						tx_buff[4] = (byte) ((_sequence>>8)&0xFF);
						tx_buff[5] = (byte) (_sequence & 0xFF);
						_sequence++;
						// copy all into tx_data
						tx_buff.CopyTo(tx_data,0);
						Array.Copy(rcd,0,tx_data,tx_buff.Length,xtea_rcd_size);

						// set timeout value - if not acknowledged within 15 seconds
						// the record is sent again (set before Loading, which ROMTransfer checks
						// it against)
						loadTimeOut = DateTime.Now.AddSeconds(15.0);

						// transmit data
						_transferFlag.WaitOne();
						_state = LoadState.Loading;
						_transferFlag.ReleaseMutex();

						tvTek2SendPacket(socket,"230.10.10.11", PORT, tx_data);
						_xmtBlkCnt += 1;

						xtea_rcd_size = 0;
				}
			}

			// The unit is reset after both success and failure, and then this instance is closed.
			tvTek2Reset(_targetLID);
			this.Close();
		}	
	}
}
