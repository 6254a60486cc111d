/*
 * Declares the callback signature for file-copy notifications: it passes the sender and a
 * FileCopyEventArgs.
 */
namespace jaltaRen.Tools
{
    public  delegate void FileCopyEventHandler(object  sender , FileCopyEventArgs eargs );
}
