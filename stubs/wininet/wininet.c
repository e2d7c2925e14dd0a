/* Stand-in for the Windows WinINet call that ObleLin.Service.InternetCheck imports. Built by
   ObleLin.Service/ObleLin.Service.csproj as libwininet.so, which Mono loads for "wininet.dll".
   There is no WinINet off Windows: it reports the machine as connected. */
int InternetGetConnectedState(int description, int reserved)
{
    (void)description;
    (void)reserved;
    return 1;
}
