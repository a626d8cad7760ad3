/*
 * Declares a callback that takes a direction flag and bytes, and returns bytes.
 */
namespace GooglePlayGames.BasicApi
{
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
