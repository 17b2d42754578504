// The native types that the bridge handles only through pointers. Their layouts are read and
// written through byte offsets in Module1, so each one is an empty struct here.

namespace std
{
    /// <summary>
    /// These structs declare no fields, so C# gives each a size of one byte, and sizeof or pointer
    /// arithmetic on a pointer to one of them steps a single byte rather than the size of the
    /// native object behind it. Being internal, they can be named only inside this assembly.
    /// </summary>
    internal struct _Container_base12 { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct aa { }
    internal struct ab { }
    internal struct ac { }
    internal struct ad { }
    internal struct af { }
    internal struct ag { }
    internal struct ah { }
    internal struct ai { }
    internal struct aj { }
    internal struct ak { }
    internal struct al { }
    internal struct am { }
    internal struct an { }
    internal struct ao { }
    internal struct ap { }
    internal struct aq { }
    internal struct au { }
    internal struct av { }
    internal struct aw { }
    internal struct ax { }
    internal struct ay { }
    internal struct az { }
    internal struct ba { }
    internal struct bb { }
    internal struct bc { }
    internal struct bd { }
    internal struct be { }
    internal struct bf { }
    internal struct bg { }
    internal struct bh { }
    internal struct bi { }
    /// <summary>
    /// The nested _Node is also empty and adds nothing to the layout of bn, since in C# a nested
    /// type is a member by name only. A pointer to bn._Node is a different pointer type from a
    /// pointer to bn, and the two mix only through a cast. The same holds for the other _Node types
    /// below and for Progress.State.
    /// </summary>
    internal struct bn { internal struct _Node { } }
    internal struct bq { }
    internal struct br { }
    internal struct bt { }
    internal struct bu { }
    internal struct bv { }
    internal struct bw { internal struct _Node { } }
    internal struct bx { }
    internal struct bz { }
    internal struct ca { }
    internal struct cb { }
    internal struct cc { }
    internal struct cf { }
    internal struct cx { }
    internal struct cz { }
    internal struct db { }
    internal struct dc { }
    internal struct dh { }
    internal struct dl { }
    internal struct dm { }
    internal struct dn { }
    internal struct dp { }
    internal struct dq { }
    internal struct dr { }
    internal struct ds { }
    internal struct dt { }
    internal struct dx { }
    internal struct dz { }
    internal struct ea { }
    internal struct eb { }
    internal struct ec { }
    internal struct ed { }
    internal struct ef { }
    internal struct eg { }
    internal struct ei { }
    internal struct ej { }
    internal struct el { }
    internal struct em { }
    internal struct en { }
    internal struct eo { }
    internal struct ep { }
    internal struct eq { }
    internal struct er { }
    internal struct et { }
    internal struct ev { }
    internal struct ew { }
    internal struct ex { }
    internal struct exception { }
    internal struct ey { }
    internal struct ez { }
    internal struct fa { }
    internal struct fb { }
    internal struct fc { }
    internal struct fd { }
    internal struct fe { }
    internal struct ff { }
    internal struct fg { }
    internal struct fh { }
    internal struct fi { }
    internal struct fj { }
    internal struct fk { }
    internal struct fl { }
    internal struct fm { }
    internal struct fn { }
    internal struct fp { }
    internal struct fs { }
    internal struct ft { }
    internal struct gc { internal struct _Node { } }
    internal struct ge { }
    internal struct gj { }
    internal struct gl { internal struct _Node { } }
    internal struct gn { }
    internal struct gp { }
    internal struct gq { }
    internal struct gr { }
    internal struct gx { }
    internal struct hb { }
    internal struct hd { internal struct _Node { } }
    internal struct hk { }
    internal struct hl { }
    internal struct ho { }
    internal struct hp { }
    internal struct hr { }
    internal struct ht { }
    internal struct hw { }
    internal struct hy { }
    internal struct hz { }
    internal struct ic { }
    internal struct id { }
    internal struct ie { }
    internal struct ig { internal struct _Node { } }
    internal struct ii { }
    internal struct ij { }
    internal struct ik { }
    internal struct im { }
    internal struct l { }
    internal struct n { }
    internal struct u { }
    internal struct v { }
    internal struct w { }
    internal struct x { }
    internal struct y { }
    internal struct z { }
}

namespace ATL
{
    internal struct q { }
    internal struct ar { }
    internal struct IAtlStringMgr { }
}

namespace a
{
    internal struct dw { }
}

namespace b
{
    internal struct Progress { internal struct State { } }
}

internal struct at { }
internal struct CMObject { }
internal struct CMException { }
internal struct CMArgumentException { }
internal struct CMReportError { }
/// <summary>
/// EMErrorEnumeration is the only member here with content. By C#'s default numbering, Error has
/// the value 0 and Critical the value 1. A cast from any other integer still yields an
/// EMErrorEnumeration without error, so a value read from native memory is not checked against
/// these two.
/// </summary>
internal struct CMErrorCondition { internal enum EMErrorEnumeration { Error, Critical } }
internal struct CMCalKitManager { }
/// <summary>
/// The three nested structs are empty too and, as with the _Node types, they add nothing to
/// CMErrorCorrectionManager, which stays at one byte.
/// </summary>
internal struct CMErrorCorrectionManager
{
    internal struct SMConnectionStandardInfo { }
    internal struct SMUncStdMeasStep { }
    internal struct SMUncertaintyCalStep { }
}
internal struct CMConnection { }
internal struct CMCallbackInterface { }
internal struct CMCallbackInterface2 { }
internal struct CMCallbackInterface3 { }
internal struct CMSegments { }
internal struct CMCalMethodFactory { }
internal struct CMECalInterface { }
internal struct CMISimulateECal { }
internal struct CMNoiseTunerInterface { }
internal struct IMTestsetInterface { }
internal struct IUnknown { }
internal struct HINSTANCE__ { }
internal struct _EXCEPTION_POINTERS { }
internal struct _s__ThrowInfo { }
internal struct type_info { }
internal struct __type_info_node { }
