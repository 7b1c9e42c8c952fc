/*
 * Declares InputKind, an enum with the two members Normal and SkipEnd.
 */
namespace PE.Sys
{
    public enum InputKind { Normal, SkipEnd }
}
