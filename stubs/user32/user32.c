/* Stand-in for Windows' user32 under Mono: only SetFocus, which the extension calls to hand the focus back to the
   host's window. Mono loads it as libUSER32.DLL.so from beside the DLL. Nothing is focused here; it returns no handle. */
void *SetFocus(void *hWnd)
{
    return 0;
}
