/*
 * How scripted files get opened, if at all; None is the default.
 */
namespace SolroFen.Features.GridScripting
{
    public enum OpenFilesMethod
    {
        None,
        Shell,
        Editor
    }
}
