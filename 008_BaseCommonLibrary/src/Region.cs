using BaseCommonLibrary;
using ClipperLib;

namespace BaseCommonLibrary
{
}
