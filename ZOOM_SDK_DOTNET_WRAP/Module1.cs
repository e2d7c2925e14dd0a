/*
 * Small static unsafe helpers that each act only through the pointers they are given, with no
 * shared state and no required call order. One group stores a pointer into a structure's _Myhead
 * field. A matching group reports whether _Myhead points back at the structure itself, and every
 * setter has a test taking the same structure type. Another group hands back a structure pointer
 * retyped as void*, a further group reports whether the _Myproxy field nested in _Mypair._Myval2
 * is non-null, and the last group returns its pointer argument untouched. None of them checks for
 * null, so any pointer that gets dereferenced must refer to a live structure.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// The U1 attribute makes the bool cross to native code as a single byte, 1 for true and 0 for
    /// false. Every bool-returning helper here carries the same attribute.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lgm(std.gn* r)
    {
        // Compares addresses, not contents. If r sits at address A and _Myhead also holds A, the
        // result is true; any other value of _Myhead, null included, gives false. r is
        // dereferenced to read the field, so it must not be null.
        return r->_Myhead == r;
    }

    /// <summary>
    /// Overwrites _Myhead with _Ptr and does nothing else. The old pointer is neither read nor
    /// freed, so whatever it referred to must still be owned elsewhere. lgo reads back the same
    /// field on the same structure type.
    /// </summary>
    internal static unsafe void lgn(std.hb* r, std.kv* _Ptr)
    {
        // Storing r's own address here, cast to the _Ptr type, is what makes lgo return true.
        // Storing any other address, or null, makes it return false.
        r->_Myhead = _Ptr;
    }

    /// <summary>
    /// Self-reference test paired with lgn. It returns true exactly when the value last written to
    /// _Myhead equals r's own address, whether lgn or something else wrote it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lgo(std.hb* r)
    {
        return r->_Myhead == r;
    }

    /// <summary>
    /// Same store as lgn, but on the he structure with a ky pointer. lgq is its matching test.
    /// </summary>
    internal static unsafe void lgp(std.he* r, std.ky* _Ptr)
    {
        r->_Myhead = _Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lgq(std.he* r)
    {
        // Stays true only while _Myhead still holds r's address. After lgp stores a pointer to any
        // other object, it returns false until r's address is stored again.
        return r->_Myhead == r;
    }

    /// <summary>
    /// Setter for the hi structure. It is paired with lgs, which tests the field written here.
    /// </summary>
    internal static unsafe void lgr(std.hi* r, std.lc* _Ptr)
    {
        r->_Myhead = _Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lgs(std.hi* r)
    {
        // As with the other self-reference tests, a null _Myhead counts as not pointing at r and
        // yields false.
        return r->_Myhead == r;
    }

    /// <summary>
    /// Setter for hm, paired with lgu. The previous _Myhead value is simply lost.
    /// </summary>
    internal static unsafe void lgt(std.hm* r, std.lg* _Ptr)
    {
        r->_Myhead = _Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lgu(std.hm* r)
    {
        return r->_Myhead == r;
    }

    /// <summary>
    /// Setter for hq, paired with lgw.
    /// </summary>
    internal static unsafe void lgv(std.hq* r, std.lk* _Ptr)
    {
        r->_Myhead = _Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lgw(std.hq* r)
    {
        return r->_Myhead == r;
    }

    /// <summary>
    /// Setter for hs, paired with lgy.
    /// </summary>
    internal static unsafe void lgx(std.hs* r, std.lm* _Ptr)
    {
        r->_Myhead = _Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lgy(std.hs* r)
    {
        return r->_Myhead == r;
    }

    /// <summary>
    /// Setter for ht, paired with lha.
    /// </summary>
    internal static unsafe void lgz(std.ht* r, std.ln* _Ptr)
    {
        r->_Myhead = _Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lha(std.ht* r)
    {
        return r->_Myhead == r;
    }

    /// <summary>
    /// Setter for hu, paired with lhc.
    /// </summary>
    internal static unsafe void lhb(std.hu* r, std.lo* _Ptr)
    {
        r->_Myhead = _Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lhc(std.hu* r)
    {
        return r->_Myhead == r;
    }

    /// <summary>
    /// Setter for hz, paired with lhe.
    /// </summary>
    internal static unsafe void lhd(std.hz* r, std.lt* _Ptr)
    {
        r->_Myhead = _Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lhe(std.hz* r)
    {
        return r->_Myhead == r;
    }

    /// <summary>
    /// Last setter, for ia, paired with lhg. Like the others, it writes one field and touches
    /// nothing else in the structure.
    /// </summary>
    internal static unsafe void lhf(std.ia* r, std.lu* _Ptr)
    {
        r->_Myhead = _Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lhg(std.ia* r)
    {
        // Final self-reference test. It needs only a readable r and reports whether ia's _Myhead
        // holds r's address.
        return r->_Myhead == r;
    }

    /// <summary>
    /// Returns the same address it was given, typed as void*. Nothing is read through r, so a null
    /// r comes back as null rather than faulting.
    /// </summary>
    internal static unsafe void* lhh(std.fh* r)
    {
        return r;
    }

    internal static unsafe void* lhi(std.fi* r)
    {
        return r;
    }

    internal static unsafe void* lhj(std.fj* r)
    {
        return r;
    }

    internal static unsafe void* lhk(std.fk* r)
    {
        return r;
    }

    internal static unsafe void* lhl(std.fl* r)
    {
        return r;
    }

    /// <summary>
    /// Each of these retyping helpers differs only in its parameter type. The result always equals
    /// the input address.
    /// </summary>
    internal static unsafe void* lhm(std.fr* r)
    {
        return r;
    }

    internal static unsafe void* lhn(std.fs* r)
    {
        return r;
    }

    internal static unsafe void* lho(std.ft* r)
    {
        return r;
    }

    internal static unsafe void* lhp(std.fu* r)
    {
        return r;
    }

    internal static unsafe void* lhq(std.fv* r)
    {
        return r;
    }

    internal static unsafe void* lhr(std.fw* r)
    {
        return r;
    }

    internal static unsafe void* lhs(std.fz* r)
    {
        return r;
    }

    internal static unsafe void* lht(std.ge* r)
    {
        return r;
    }

    internal static unsafe void* lhu(std.gf* r)
    {
        return r;
    }

    internal static unsafe void* lhv(std.gj* r)
    {
        return r;
    }

    internal static unsafe void* lhw(std.gk* r)
    {
        return r;
    }

    internal static unsafe void* lhx(std.gl* r)
    {
        return r;
    }

    internal static unsafe void* lhy(std.gm* r)
    {
        return r;
    }

    /// <summary>
    /// The eleven helpers starting here take the same structure types as the _Myhead helpers above:
    /// gn, then hb through ia. A caller can therefore get an untyped pointer to the very structure
    /// whose _Myhead it sets or tests.
    /// </summary>
    internal static unsafe void* lhz(std.gn* r)
    {
        return r;
    }

    internal static unsafe void* lia(std.hb* r)
    {
        return r;
    }

    internal static unsafe void* lib(std.he* r)
    {
        return r;
    }

    internal static unsafe void* lic(std.hi* r)
    {
        return r;
    }

    internal static unsafe void* lid(std.hm* r)
    {
        return r;
    }

    internal static unsafe void* lie(std.hq* r)
    {
        return r;
    }

    internal static unsafe void* lif(std.hs* r)
    {
        return r;
    }

    internal static unsafe void* lig(std.ht* r)
    {
        return r;
    }

    internal static unsafe void* lih(std.hu* r)
    {
        return r;
    }

    internal static unsafe void* lii(std.hz* r)
    {
        return r;
    }

    /// <summary>
    /// Last retyping helper, for ia. As above, no field is read and no null check is made.
    /// </summary>
    internal static unsafe void* lij(std.ia* r)
    {
        return r;
    }

    /// <summary>
    /// The first parameter is never read, so any value, null included, gives the same result. The
    /// answer depends only on _Other: true when the _Myproxy pointer nested in its _Mypair._Myval2
    /// member is non-null, false when it is null. _Other itself is dereferenced and must be valid.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lik(void* __unnamed000, std.cc* _Other)
    {
        // Only the pointer value is tested and the object it points to is never touched. A
        // non-null _Myproxy that no longer refers to a live object still yields true.
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lil(void* __unnamed000, std.cd* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lim(void* __unnamed000, std.ce* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lin(void* __unnamed000, std.cf* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lio(void* __unnamed000, std.cg* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lip(void* __unnamed000, std.ci* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool liq(void* __unnamed000, std.cj* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lir(void* __unnamed000, std.ck* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lis(void* __unnamed000, std.cm* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lit(void* __unnamed000, std.cn* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool liu(void* __unnamed000, std.cq* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool liv(void* __unnamed000, std.cs* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool liw(void* __unnamed000, std.ct* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lix(void* __unnamed000, std.cu* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool liy(void* __unnamed000, std.cv* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool liz(void* __unnamed000, std.cx* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lja(void* __unnamed000, std.cy* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljb(void* __unnamed000, std.cz* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljc(void* __unnamed000, std.dc* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljd(void* __unnamed000, std.dd* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lje(void* __unnamed000, std.de* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljf(void* __unnamed000, std.df* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    /// <summary>
    /// These tests differ only in the structure type of _Other. The member path
    /// _Mypair._Myval2._Myproxy is the same in all of them, so every one of these types has to
    /// expose that path for the code to compile.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljg(void* __unnamed000, std.dg* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljh(void* __unnamed000, std.dh* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lji(void* __unnamed000, std.di* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljj(void* __unnamed000, std.dj* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljk(void* __unnamed000, std.dk* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljl(void* __unnamed000, std.dl* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljm(void* __unnamed000, std.dm* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljn(void* __unnamed000, std.dn* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljo(void* __unnamed000, std.dp* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljp(void* __unnamed000, std.dq* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljq(void* __unnamed000, std.dr* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljr(void* __unnamed000, std.ds* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljs(void* __unnamed000, std.dt* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljt(void* __unnamed000, std.du* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lju(void* __unnamed000, std.dw* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljv(void* __unnamed000, std.dx* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljw(void* __unnamed000, std.dy* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljx(void* __unnamed000, std.dz* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljy(void* __unnamed000, std.ea* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ljz(void* __unnamed000, std.eb* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lka(void* __unnamed000, std.ec* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lkb(void* __unnamed000, std.ee* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lkc(void* __unnamed000, std.eg* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lkd(void* __unnamed000, std.eh* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lke(void* __unnamed000, std.ei* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lkf(void* __unnamed000, std.ek* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lkg(void* __unnamed000, std.el* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lkh(void* __unnamed000, std.eo* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lki(void* __unnamed000, std.ep* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lkj(void* __unnamed000, std.eq* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lkk(void* __unnamed000, std.er* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lkl(void* __unnamed000, std.es* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lkm(void* __unnamed000, std.et* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lkn(void* __unnamed000, std.eu* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lko(void* __unnamed000, std.ev* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lkp(void* __unnamed000, std.ew* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lkq(void* __unnamed000, std.ex* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lkr(void* __unnamed000, std.fb* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lks(void* __unnamed000, std.fc* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lkt(void* __unnamed000, std.fe* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lku(void* __unnamed000, std.ff* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    /// <summary>
    /// Last of the _Myproxy tests. Like the others, it ignores its first argument and reports only
    /// whether _Other's nested _Myproxy is set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lkv(void* __unnamed000, std.fg* _Other)
    {
        return _Other->_Mypair._Myval2._Myproxy != null;
    }

    /// <summary>
    /// Identity on a pointer-to-pointer. It returns _Arg itself without dereferencing it, so
    /// neither _Arg nor the pointer it refers to is read, and null in gives null out.
    /// </summary>
    internal static unsafe void** lkw(void** _Arg)
    {
        return _Arg;
    }

    internal static unsafe fd** lkx(fd** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the caller's I420 frame-pointer slot unchanged. Writing through the result writes
    /// the caller's own variable, because the same address comes back.
    /// </summary>
    internal static unsafe ZOOMSDKRAWDATA.YUVRawDataI420** lky(ZOOMSDKRAWDATA.YUVRawDataI420** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same identity behaviour for an audio raw-data pointer slot. No frame is read or created.
    /// </summary>
    internal static unsafe ZOOMSDKRAWDATA.AudioRawData** lkz(ZOOMSDKRAWDATA.AudioRawData** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the enum pointer as given. The NavigateError value it points to is not read, so its
    /// value does not affect the result.
    /// </summary>
    internal static unsafe ZOOMSDK.NavigateError* lld(ZOOMSDK.NavigateError* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ZOOMSDK.UIHOOKHWNDTYPE* lle(ZOOMSDK.UIHOOKHWNDTYPE* _Arg)
    {
        return _Arg;
    }

    internal static unsafe tagMSG* llf(tagMSG* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Identity on the address of a certificate-verification handler pointer. Whatever handler that
    /// slot holds is neither called nor checked.
    /// </summary>
    internal static unsafe ZOOMSDK.ISSLCertVerificationHandler** llg(ZOOMSDK.ISSLCertVerificationHandler** _Arg)
    {
        return _Arg;
    }

    internal static unsafe ZOOMSDK.IProxySettingHandler** llh(ZOOMSDK.IProxySettingHandler** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the long pointer as is. Because the result is the same address, a later write
    /// through either pointer is seen through the other.
    /// </summary>
    internal static unsafe long* lli(long* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ZOOMSDK.CalenderAuthType* llj(ZOOMSDK.CalenderAuthType* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ZOOMSDK.CalenderResult* llk(ZOOMSDK.CalenderResult* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ZOOMSDK.ed** lll(ZOOMSDK.ed** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Passes back the address of a meeting-parameter pointer unchanged. The parameter block itself
    /// is not touched.
    /// </summary>
    internal static unsafe ZOOMSDK.tagMeetingParameter** llm(ZOOMSDK.tagMeetingParameter** _Arg)
    {
        return _Arg;
    }

    internal static unsafe SMSVerificationCodeErr* lln(SMSVerificationCodeErr* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Identity on a handler pointer slot. The handler it refers to is neither called nor checked,
    /// even when the slot holds null.
    /// </summary>
    internal static unsafe IZoomVerifySMSVerificationCodeHandler** llo(IZoomVerifySMSVerificationCodeHandler** _Arg)
    {
        return _Arg;
    }

    internal static unsafe dv** llp(dv** _Arg)
    {
        return _Arg;
    }

    internal static unsafe IZoomRetrieveSMSVerificationCodeHandler** llq(IZoomRetrieveSMSVerificationCodeHandler** _Arg)
    {
        return _Arg;
    }

    internal static unsafe ZOOMSDK.IRequestStartAudioHandler** llr(ZOOMSDK.IRequestStartAudioHandler** _Arg)
    {
        // Last identity helper. It returns _Arg unchanged, like every helper in this group.
        return _Arg;
    }
}
