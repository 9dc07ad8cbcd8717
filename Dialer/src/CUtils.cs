using System;
using System.IO;
using System.Configuration;
using System.Net.Mail;

public   partial class   CUtils   
{ 
    //dB  utils
    public int iChannel;
    public bool bDebugUtils;

    //wav utils
    public int length;
    public Int16 channels;
    public Int32 samplerate;
    
    //Work out what DataLength is ie total time of the wav files:
    //DataLength = FileSize - 44 (header)
    public Int32 DataLength;
    
    public Int16 BitsPerSample;


    public CUtils()
    {
        bDebugUtils = false;
    }

    //Start of utils section

    public void EmailNotification(string sEmailMsg)
    {
        AppSettingsReader settings = null;
        MailMessage message = null;
        SmtpClient client = null;
        MailAddress address1 = null;
        MailAddress address2 = null;

        try
        {

            settings = new AppSettingsReader();

            //Read in values
            if ((string.Compare((string)settings.GetValue("FromEmailAddress", typeof(string)), "mail.localhost") == 0))
            {
                LogMessage(iChannel, 26, Module1.LOG_INFORMATION, "Email cannot be sent, as no FromEmailAddress has been set.", bDebugUtils);
                return;
            }

            //create the mail message objects
            client = new SmtpClient();
            message = new MailMessage();
            // MailAddress throws on an empty or malformed setting, which lands in the catch and is
            // logged.
            address1 = new MailAddress((string)settings.GetValue("FromEmailAddress", typeof(string)));
            address2 = new MailAddress((string)settings.GetValue("ToEmailAddress1", typeof(string)));
            MailAddress address3 = new MailAddress((string)settings.GetValue("ToEmailAddress2", typeof(string)));

            //set the variables for the message
            message.From = address1;
            message.To.Add(address2);
            message.To.Add(address3);
            message.Subject = "Email notification from Northwind Dialer";
            message.Body = sEmailMsg;

            // the name or IP address of our outbound SMTP host
            client.Host = (string)settings.GetValue("EmailServer", typeof(string));
            client.Credentials = new System.Net.NetworkCredential((string)settings.GetValue("Username", typeof(string)), (string)settings.GetValue("Password", typeof(string)));
            //Phew... now send ... bit of error trapping here for empty addresses and just continue if not correct 
            if ((string.Compare(client.Host, "") != 0))
            {
                client.Send(message);
            }
            else
            {
                LogMessage(iChannel, 50, Module1.LOG_INFORMATION, "Email cannot be sent, as no SMTP address has been set.", bDebugUtils);
            }

        }
        catch (Exception ex)
        {
            LogMessage(iChannel, 57, Module1.LOG_ERROR, ex.ToString(), bDebugUtils);
        }
        finally
        {
            if (message != null) message.Dispose();
            if (client != null) client.Dispose();
        }
    }

    public void WaveHeaderIN(string spath)
    {
        FileStream fs = null;
        try
        {
            fs = new FileStream(spath, System.IO.FileMode.Open, FileAccess.Read);
            // RIFF size counts every byte after the 8-byte "RIFF"+size prefix, so a 1044-byte file
            // gives 1036; a file over 2 GB overflows the int cast.
            length = (int)fs.Length - 8;
            // Assumes a plain 44-byte header with data straight after it; a 1044-byte file gives
            // 1000 data bytes, and a file shorter than 44 bytes gives a negative value.
            DataLength = (int)fs.Length - 44;
            fs.Close();

        }
        catch (Exception ex)
        {
            LogMessage(iChannel, 194, Module1.LOG_ERROR, ex.ToString(), bDebugUtils);
        }
    }

    //'s assume we're always using 8000 pcm mu-law

    public void WaveHeaderOUT(string sPath)
    {
        BinaryWriter bw = null;
        char[] chunkID = null;
        char[] format = null;
        char[] subchunk2ID = null;

        FileStream fs = null;

        try
        {

            fs = new FileStream(sPath, FileMode.Create, System.IO.FileAccess.Write);
            bw = new BinaryWriter(fs);
            fs.Position = (0);

            chunkID = new char[4];
            chunkID[0] = 'R';
            chunkID[1] = 'I';
            chunkID[2] = 'F';
            chunkID[3] = 'F';
            bw.Write(chunkID);

            // Caller must set length first (WaveHeaderIN or Merge); it is written as-is.
            bw.Write(length);

            format = new char[8];
            format[0] = 'W';
            format[1] = 'A';
            format[2] = 'V';
            format[3] = 'E';
            format[4] = 'f';
            format[5] = 'm';
            format[6] = 't';
            format[7] = ' ';
            bw.Write(format);

            //subchunksize
            bw.Write(16);

            //2byte - which is 7 for mu-law
            bw.Write((UInt16)(7));

            //2 byte Number of channels
            channels = 1;
            bw.Write(channels);

            //4 byte sample rate
            samplerate = 8000;
            bw.Write(samplerate);

            //4 byte Byte rate
            bw.Write(8000);

            //2 byte Block align
            bw.Write((Int16)(1));

            //2 byte bits per sample
            BitsPerSample = 8;
            bw.Write(BitsPerSample);

            //4 byte subchunk2id and sc2size and data chunk
            subchunk2ID = new char[4];
            subchunk2ID[0] = 'd';
            subchunk2ID[1] = 'a';
            subchunk2ID[2] = 't';
            subchunk2ID[3] = 'a';
            bw.Write(subchunk2ID);

            // Caller must set DataLength first; no sample bytes are written here, only the 44-byte
            // header.
            bw.Write(DataLength);

            //kill the file header(s)
            bw.Close();
            fs.Close();

        }
        catch (Exception ex)
        {
            LogMessage(iChannel, 247, Module1.LOG_ERROR, ex.ToString(), bDebugUtils);
        }


    }

    //Merge
    public void Merge(string[] files, string outfile)
    {
        CUtils utilsOut = null;
        CUtils utilsIn = null;

        FileStream fs = null;
        int i;
        int j;

        byte[] chunk = null;
        BinaryWriter bw = null;
        FileStream fsOut = null;

        string sFilename = null;

        try
        {

            utilsIn = new CUtils();
            utilsOut = new CUtils();

            utilsOut.DataLength = 0;
            utilsOut.length = 0;

            for (j = 0; j < files.Length; j++)
            {
                sFilename = files[j];
                utilsIn.WaveHeaderIN(sFilename);
                // Totals are summed across all inputs so the single header written below covers
                // the joined data, e.g. 1000 + 2000 data bytes gives 3000.
                utilsOut.DataLength = utilsOut.DataLength + utilsIn.DataLength;
            }
            // The joined file's RIFF size: its 36 header bytes after the prefix, then the data.
            utilsOut.length = utilsOut.DataLength + 36;
            // These copy whatever the last WaveHeaderIN left, but WaveHeaderOUT overwrites all
            // three with the fixed 8-bit, mono, 8000 Hz values anyway.
            utilsOut.BitsPerSample = utilsIn.BitsPerSample;
            utilsOut.channels = utilsIn.channels;
            utilsOut.samplerate = utilsIn.samplerate;
            // Header must be written first: it creates or truncates the output, and the loop below
            // only appends after it.
            utilsOut.WaveHeaderOUT(outfile);

            for (i = 0; i < files.Length; i++)
            {
                sFilename = files[i];
                fs = new FileStream(sFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                // Skips each input's 44-byte header so only sample data is joined; this throws on
                // a file shorter than 44 bytes, which the catch then logs, closing the file.
                chunk = new byte[(int)(fs.Length - 44)];
                fs.Position = 44L;
                // A single Read call is relied on to fill the whole chunk.
                fs.Read(chunk, 0, chunk.Length);
                fs.Close();
                // Append mode places each chunk after the header and after earlier inputs, so the
                // order of the files array is the playback order.
                fsOut = new FileStream(outfile, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                bw = new BinaryWriter(fsOut);
                bw.Write(chunk);
                bw.Close();
                fsOut.Close();
            }

        }
        catch (Exception ex)
        {
            LogMessage(iChannel, 303, Module1.LOG_ERROR, ex.ToString(), bDebugUtils);
            if (fs != null) fs.Close();
        }
    }

}
