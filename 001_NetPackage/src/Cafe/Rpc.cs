/*
 * RPC callback taking up to eight uint arguments, each defaulting to 0.
 */
namespace Cafe
{
	public delegate void	RpcFunc( uint p1 = 0, uint p2 = 0, uint p3 = 0, uint p4 = 0, uint p5 = 0, uint p6 = 0, uint p7 = 0, uint p8 = 0 );
}
