// Stand-in declarations of the native types that ZOOM_SDK_DOTNET_WRAP/Module1.cs names, with only
// the fields it reads or writes. The short names are the generated ones of the wrapper's native
// code and are kept as they are.
namespace std
{
    public unsafe struct ProxyValue { public void* _Myproxy; }
    public struct ProxyPair { public ProxyValue _Myval2; }

    public struct cc { public ProxyPair _Mypair; }
    public struct cd { public ProxyPair _Mypair; }
    public struct ce { public ProxyPair _Mypair; }
    public struct cf { public ProxyPair _Mypair; }
    public struct cg { public ProxyPair _Mypair; }
    public struct ci { public ProxyPair _Mypair; }
    public struct cj { public ProxyPair _Mypair; }
    public struct ck { public ProxyPair _Mypair; }
    public struct cm { public ProxyPair _Mypair; }
    public struct cn { public ProxyPair _Mypair; }
    public struct cq { public ProxyPair _Mypair; }
    public struct cs { public ProxyPair _Mypair; }
    public struct ct { public ProxyPair _Mypair; }
    public struct cu { public ProxyPair _Mypair; }
    public struct cv { public ProxyPair _Mypair; }
    public struct cx { public ProxyPair _Mypair; }
    public struct cy { public ProxyPair _Mypair; }
    public struct cz { public ProxyPair _Mypair; }
    public struct dc { public ProxyPair _Mypair; }
    public struct dd { public ProxyPair _Mypair; }
    public struct de { public ProxyPair _Mypair; }
    public struct df { public ProxyPair _Mypair; }
    public struct dg { public ProxyPair _Mypair; }
    public struct dh { public ProxyPair _Mypair; }
    public struct di { public ProxyPair _Mypair; }
    public struct dj { public ProxyPair _Mypair; }
    public struct dk { public ProxyPair _Mypair; }
    public struct dl { public ProxyPair _Mypair; }
    public struct dm { public ProxyPair _Mypair; }
    public struct dn { public ProxyPair _Mypair; }
    public struct dp { public ProxyPair _Mypair; }
    public struct dq { public ProxyPair _Mypair; }
    public struct dr { public ProxyPair _Mypair; }
    public struct ds { public ProxyPair _Mypair; }
    public struct dt { public ProxyPair _Mypair; }
    public struct du { public ProxyPair _Mypair; }
    public struct dw { public ProxyPair _Mypair; }
    public struct dx { public ProxyPair _Mypair; }
    public struct dy { public ProxyPair _Mypair; }
    public struct dz { public ProxyPair _Mypair; }
    public struct ea { public ProxyPair _Mypair; }
    public struct eb { public ProxyPair _Mypair; }
    public struct ec { public ProxyPair _Mypair; }
    public struct ee { public ProxyPair _Mypair; }
    public struct eg { public ProxyPair _Mypair; }
    public struct eh { public ProxyPair _Mypair; }
    public struct ei { public ProxyPair _Mypair; }
    public struct ek { public ProxyPair _Mypair; }
    public struct el { public ProxyPair _Mypair; }
    public struct eo { public ProxyPair _Mypair; }
    public struct ep { public ProxyPair _Mypair; }
    public struct eq { public ProxyPair _Mypair; }
    public struct er { public ProxyPair _Mypair; }
    public struct es { public ProxyPair _Mypair; }
    public struct et { public ProxyPair _Mypair; }
    public struct eu { public ProxyPair _Mypair; }
    public struct ev { public ProxyPair _Mypair; }
    public struct ew { public ProxyPair _Mypair; }
    public struct ex { public ProxyPair _Mypair; }
    public struct fb { public ProxyPair _Mypair; }
    public struct fc { public ProxyPair _Mypair; }
    public struct fe { public ProxyPair _Mypair; }
    public struct ff { public ProxyPair _Mypair; }
    public struct fg { public ProxyPair _Mypair; }

    public unsafe struct gn { public void* _Myhead; }
    public unsafe struct hb { public kv* _Myhead; }
    public unsafe struct he { public ky* _Myhead; }
    public unsafe struct hi { public lc* _Myhead; }
    public unsafe struct hm { public lg* _Myhead; }
    public unsafe struct hq { public lk* _Myhead; }
    public unsafe struct hs { public lm* _Myhead; }
    public unsafe struct ht { public ln* _Myhead; }
    public unsafe struct hu { public lo* _Myhead; }
    public unsafe struct hz { public lt* _Myhead; }
    public unsafe struct ia { public lu* _Myhead; }

    public struct fh { }
    public struct fi { }
    public struct fj { }
    public struct fk { }
    public struct fl { }
    public struct fr { }
    public struct fs { }
    public struct ft { }
    public struct fu { }
    public struct fv { }
    public struct fw { }
    public struct fz { }
    public struct ge { }
    public struct gf { }
    public struct gj { }
    public struct gk { }
    public struct gl { }
    public struct gm { }
    public struct kv { }
    public struct ky { }
    public struct lc { }
    public struct lg { }
    public struct lk { }
    public struct lm { }
    public struct ln { }
    public struct lo { }
    public struct lt { }
    public struct lu { }
}

namespace ZOOMSDK
{
    public enum NavigateError { }
    public enum UIHOOKHWNDTYPE { }
    public enum CalenderAuthType { }
    public enum CalenderResult { }
    public struct ISSLCertVerificationHandler { }
    public struct IProxySettingHandler { }
    public struct IRequestStartAudioHandler { }
    public struct ed { }
    public struct tagMeetingParameter { }
}

namespace ZOOMSDKRAWDATA
{
    public struct YUVRawDataI420 { }
    public struct AudioRawData { }
}

public struct fd { }
public struct dv { }
public struct tagMSG { }
public enum SMSVerificationCodeErr { }
public struct IZoomVerifySMSVerificationCodeHandler { }
public struct IZoomRetrieveSMSVerificationCodeHandler { }
