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
        AppSettingsReader settings;
        String stype = null;
        settings = null;

        MailMessage message;
        SmtpClient client = null;
        message = null;

        Exception ex;
        MailAddress from;
        MailAddress address1 = null;
        MailAddress address2 = null;
        address1 = null;
        from = null;
        ex = null;

        try
        {

            stype = "";
            settings = new AppSettingsReader();

            //Read in values
            if ((string.Compare((string)settings.GetValue("FromEmailAddress", stype.GetType()), "mail.localhost") == 0))
            {
                LogMessage(iChannel, 26, Module1.LOG_INFORMATION, "Email cannot be sent, as no FromEmailAddress has been set.", bDebugUtils);
                return;
            }

            //create the mail message objects
            client = new SmtpClient();
            message = new MailMessage();
            // MailAddress throws on an empty or malformed setting, which lands in the catch and is
            // logged.
            address1 = new MailAddress((string)settings.GetValue("FromEmailAddress", stype.GetType()));
            address2 = new MailAddress((string)settings.GetValue("ToEmailAddress1", stype.GetType()));
            MailAddress address3 = new MailAddress((string)settings.GetValue("ToEmailAddress2", stype.GetType()));

            //set the variables for the message
            message.From = (from = address1);
            message.To.Add(address2);
            message.To.Add(address3);
            message.Subject = "Email notification from Northwind Dialer";
            message.Body = sEmailMsg;

            // the name or IP address of our outbound SMTP host
            client.Host = (string)settings.GetValue("EmailServer", stype.GetType());
            client.Credentials = new System.Net.NetworkCredential((string)settings.GetValue("Username", stype.GetType()), (string)settings.GetValue("Password", stype.GetType()));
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
        catch (Exception exception1)
        {
            ex = exception1;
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
        Exception ex = null;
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
        catch (Exception exception1)
        {
            ex = exception1;
            LogMessage(iChannel, 194, Module1.LOG_ERROR, ex.ToString(), bDebugUtils);
        }
    }

    //'s assume we're always using 8000 pcm mu-law

    public void WaveHeaderOUT(string sPath)
    {
        BinaryWriter bw;
        char[] chunkID;
        char[] format;
        char[] subchunk1ID;
        char[] subchunk2ID;

        FileStream fs = null;
        bw = null;
        subchunk2ID = null;

        Exception ex;

        char[] cArray;
        char[] cArray1;
        char[] chArray3 = null;
        chunkID = null;
        cArray1 = null;
        format = null;
        cArray = null;

        ex = null;
        try
        {

            fs = new FileStream(sPath, FileMode.Create, System.IO.FileAccess.Write);
            bw = new BinaryWriter(fs);
            fs.Position = (0);

            cArray = new char[4];
            cArray[0] = 'R';
            cArray[1] = 'I';
            cArray[2] = 'F';
            cArray[3] = 'F';
            chArray3 = cArray;
            bw.Write(chArray3);

            // Caller must set length first (WaveHeaderIN or Merge); it is written as-is.
            bw.Write(length);

            chunkID = new char[8];
            chunkID[0] = 'W';
            chunkID[1] = 'A';
            chunkID[2] = 'V';
            chunkID[3] = 'E';
            chunkID[4] = 'f';
            chunkID[5] = 'm';
            chunkID[6] = 't';
            chunkID[7] = ' ';
            cArray1 = chunkID;
            bw.Write(cArray1);

            //subchunksize
            bw.Write((int)(16));

            //2byte - which is 7 for mu-law
            bw.Write((UInt16)(7));

            //2 byte Number of channels
            channels = 1;
            bw.Write(channels);

            //4 byte sample rate
            samplerate = 8000;
            bw.Write(samplerate);

            //4 byte Byte rate
            bw.Write((int)(8000));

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
            format = subchunk2ID;
            bw.Write(format);

            // Caller must set DataLength first; no sample bytes are written here, only the 44-byte
            // header.
            bw.Write(DataLength);

            //kill the file header(s)
            bw.Close();
            fs.Close();

        }
        catch (Exception exception1)
        {
            ex = exception1;
            LogMessage(iChannel, 247, Module1.LOG_ERROR, ex.ToString(), bDebugUtils);
        }


    }

    //Merge
    public void Merge(string[] files, string outfile)
    {
        CUtils utils;
        CUtils utils2 = null;
        utils = null;

        FileStream fs;
        int i;
        int j;

        byte[] chunk;
        BinaryWriter bw;
        FileStream fs1;
        string[] strArray;

        Exception ex;

        string sFilename;

        string[] strArray2 = null;

        strArray = null;
        sFilename = null;
        fs = null;
        chunk = null;
        fs1 = null;
        bw = null;

        ex = null;

        try
        {

            utils2 = new CUtils();
            utils = new CUtils();

            utils.DataLength = 0;
            utils.length = 0;

            strArray2 = files;
            for (j = 0; j < strArray2.Length; j++)
            {
                sFilename = strArray2[j];
                utils2.WaveHeaderIN(sFilename);
                // Totals are summed across all inputs so the single header written below covers
                // the joined data, e.g. 1000 + 2000 data bytes gives 3000.
                utils.DataLength = utils.DataLength + utils2.DataLength;
            }
            // The joined file's RIFF size: its 36 header bytes after the prefix, then the data.
            utils.length = utils.DataLength + 36;
            // These copy whatever the last WaveHeaderIN left, but WaveHeaderOUT overwrites all
            // three with the fixed 8-bit, mono, 8000 Hz values anyway.
            utils.BitsPerSample = utils2.BitsPerSample;
            utils.channels = utils2.channels;
            utils.samplerate = utils2.samplerate;
            // Header must be written first: it creates or truncates the output, and the loop below
            // only appends after it.
            utils.WaveHeaderOUT(outfile);

            strArray = files;
            for (i = 0; i < strArray.Length; i++)
            {
                sFilename = strArray[i];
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
                fs1 = new FileStream(outfile, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                bw = new BinaryWriter(fs1);
                bw.Write(chunk);
                bw.Close();
                fs1.Close();
            }

        }
        catch (Exception exception1)
        {
            ex = exception1;
            LogMessage(iChannel, 303, Module1.LOG_ERROR, ex.ToString(), bDebugUtils);
            if (fs != null) fs.Close();
        }
    }

}
