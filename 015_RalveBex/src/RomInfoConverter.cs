/*
 * Decodes a 512-byte ROM information block into a ROMHeaderInfo holding one header and eight image
 * records. ConvertRomInfo cuts the buffer into a 64-byte header slice and eight 32-byte slices,
 * and hands each to a private decoder that reads fixed byte offsets and throws
 * InvalidOperationException for any other length.
 */
using Calvetix.Converter.MassSpectrumConverters;
using System;
using System.Linq;
using System.Text;

namespace RalveBex
{
    public class RomInfoConverter
    {

        /// <summary>
        /// FWのバージョン情報を取得する
        /// FROMイメージファイルはHeader(64byte)+BodyImage(32byte×8,BodyImage最大8世代 512byte)の長さが保証されていることを前提とする
        /// ごみデータはここでは加味しない
        /// </summary>
        /// <returns>FWのバージョン情報と、デバイスの情報</returns>
        public static ROMHeaderInfo ConvertRomInfo(byte[] data)
        {
            // Only exactly 512 bytes pass; the header and eight records use bytes 0 to 319, and
            // bytes 320 to 511 are not read. A null array throws NullReferenceException here.
            if (data.Length != 512)
            {
                throw new InvalidOperationException();
            }

            ROMHeaderInfo ret = new ROMHeaderInfo();
            byte[] headerData = new byte[64];
            Array.Copy(data, 0, headerData, 0, headerData.Length);
            ret.ImageHeader = ConvertByteToImageHeader(headerData);
            for (int i = 0; i < 8; i++)
            {
                byte[] bodyData = new byte[32];
                // Record i starts after the header: i = 2 gives 2 * 32 + 64 = 128, so it covers
                // bytes 128 to 159.
                var index = (i * bodyData.Length + headerData.Length);
                Array.Copy(data, index, bodyData, 0, bodyData.Length);
                ret.ImageInfoList.Add(ConvertByteToImageInfo(bodyData));
            }

            return ret;
        }


        /// <summary>
        /// 32byteのデータをBodyデータに変換
        /// 引数のデータが32byte以外の長さの場合はInvalidOperationExceptionを投げる
        /// </summary>
        /// <param name="data">変換元のデータ</param>
        /// <returns>変換したイメージ情報</returns>
        private static ImageInfo ConvertByteToImageInfo(byte[] data)
        {
            if (data.Length != 32)
            {
                throw new InvalidOperationException();
            }

            // Fields are read with BitConverter in the machine's byte order at offsets 0 to 24 in
            // steps of four; IsCompress looks only at byte 28 and is true for any nonzero value,
            // and bytes 29 to 31 are not read.
            ImageInfo ret = new ImageInfo
            {
                RomStart = BitConverter.ToUInt32(data, 0),
                RomSize = BitConverter.ToUInt32(data, 4),
                WriteStart = BitConverter.ToUInt32(data, 8),
                WriteSize = BitConverter.ToUInt32(data, 12),
                ProgStart = BitConverter.ToUInt32(data, 16),
                Offset = BitConverter.ToUInt32(data, 20),
                AddrsChksum = BitConverter.ToUInt32(data, 24),
                IsCompress = BitConverter.ToBoolean(data, 28)
            };

            return ret;
        }

        /// <summary>
        /// データを各データに割り振る
        /// </summary>
        /// <param name="data">変換元のデータ</param>
        /// <returns>変換後のイメージ情報</returns>
        private static ImageHeader ConvertByteToImageHeader(byte[] data)
        {
            if (data.Length != 64)
            {
                throw new InvalidOperationException();
            }

            // Text is decoded as Shift_JIS. DeviceName (bytes 4 to 19) and Comment (20 to 35) stop
            // at their first zero byte, while Magic and Reserved always take 2 and 4 bytes. Bytes
            // 42 to 51 are not read.
            ImageHeader ret = new ImageHeader()
            {
                Magic = Encoding.GetEncoding("shift_jis").GetString(data, 0, 2),
                FileVer = BitConverter.ToInt16(data, 2),
                DeviceName = Encoding.GetEncoding("shift_jis").GetString(data, 4, GetLengthForConvert(data, 4, 16)),
                Comment = Encoding.GetEncoding("shift_jis").GetString(data, 20, GetLengthForConvert(data, 20, 16)),
                Clock = BitConverter.ToUInt16(data, 36),
                Reserved = Encoding.GetEncoding("shift_jis").GetString(data, 38, 4),
                ImageNum = BitConverter.ToInt16(data, 60),
                Chksum = BitConverter.ToUInt16(data, 62)
            };

            // Only bytes 52 to 55 reach ToInt32; the other four copied bytes are not used.
            byte[] baudRateByte = new byte[8];
            Array.Copy(data, 52, baudRateByte, 0, baudRateByte.Length);
            ret.BaudRate = BitConverter.ToInt32(baudRateByte.ToArray(), 0);

            return ret;

        }


        /// <summary>
        /// 文字変換する必要がある長さを取得する
        /// </summary>
        /// <param name="data">変換したいデータ</param>
        /// <param name="startIndex">変換開始インデックス</param>
        /// <param name="endIndex">変換元最大長さ 今回16</param>
        /// <returns>変換したい長さ/16</returns>
        private static int GetLengthForConvert(byte[] data, int startIndex, int endIndex)
        {
            // endIndex acts as a length: returns the offset of the first zero byte in the window,
            // or the whole window. Example: "AB" then 0x00 at startIndex gives 2.
            for (int i = 0; i < endIndex; i++)
            {
                if (data[startIndex + i] == 0x00)
                {
                    return i;
                }
            }

            return endIndex;
        }
    }
}
