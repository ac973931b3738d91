/* Stand-in for Windows' user32.dll, built off Windows into the program's folder as user32.dll:
   not the window manager's API, only the two functions FormMover calls. Mono lets its own window
   manager move the windows, so the caption drag that these start on Windows does nothing here. */

int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *hWnd, int msg, int wParam, int lParam)
{
    return 0;
}
