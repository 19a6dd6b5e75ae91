/*
 * Reads one recording file through PictureData, as the viewer does, and prints its frames:
 * time, speed, latitude/longitude and G. The file is a chapter MP4 with a udat box, a 0401
 * .DAT ([GVSEM]yyMMddHHmmss####.DAT, M = movie) or an old Video.dat.
 */
using System;
using System.IO;
using DataLibrary.Db.Types;
using DataLibrary.Pictures.Types;

static class Program
{
    // The viewer's SettingInfo.FileInfoData: an MP4 whose udat starts with it is an exported clip.
    static readonly byte[] FileInfoData = { 0x00, 0x01, 0x07, 0x13, 0xFF, 0xFF, 0xFF, 0xEA };

    static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: mono ReadRecording.exe <recording file>");
            return 2;
        }
        string path = args[0];
        bool mp4 = Path.GetExtension(path).ToUpper() == ".MP4";
        PictureData picture;
        if (mp4)
            picture = new PictureData(path, RecType.MOVMangaer, FileInfoData);
        else if (VideoInfo.GetTargetType(path) == TargetType.Gyomu12)
            picture = new PictureData(path, Path.GetFileName(path)[0] == 'M' ? RecType.MovieRec : RecType.EventRec, null);
        else
            picture = new PictureData(path, PictureDataType.All);
        foreach (string error in picture.Errors)
            Console.Error.WriteLine(error);

        // Positions are in 1/10 second of arc in an MP4, in 1/1000 second in a .DAT.
        double perDegree = mp4 ? 36000.0 : 3600000.0;
        Console.WriteLine("ms\ttime\tkm/h\tlatitude\tlongitude\tGX\tGY\tGZ");
        foreach (var pair in picture.Video.GetCameraFrames(0))
        {
            VideoFrame f = pair.Value;
            Console.WriteLine("{0}\t{1:yyyy-MM-dd HH:mm:ss}\t{2}\t{3:F6}\t{4:F6}\t{5:F3}\t{6:F3}\t{7:F3}", pair.Key, f.Time,
                f.Speed, f.Latitude / perDegree, f.Longitude / perDegree, f.GX, f.GY, f.GZ);
        }
        return picture.Errors.Count == 0 ? 0 : 1;
    }
}
