namespace BaseCommonLibrary
{
}
