using System;
using System.IO;

namespace Veltelio.Postprocessor.Utilities
{
	///<summary>
	///	Stream wrapper that scrambles the bytes written to the inner stream and unscrambles the bytes
	///	read from it. Every byte is combined with the low byte of the mask alone, so the transform
	///	is its own inverse, does not depend on the position (the stream seeks as the inner one does)
	///	and a mask of 0 leaves the bytes as they are.
	///</summary>
	public class uStreamScrambler : Stream
	{
		private Stream m_inner;
		private byte m_mask;

		///<summary>
		///	Constructor
		///</summary>
		///<param name="a_inner">The stream that holds the scrambled bytes; closed with this stream</param>
		///<param name="a_iMask">The mask; only its low byte is used</param>
		public uStreamScrambler ( Stream a_inner, int a_iMask )
		{
			m_inner = a_inner;
			m_mask = ( byte ) a_iMask;
		}

		#region Stream
		public override bool CanRead { get { return m_inner.CanRead; } }
		public override bool CanSeek { get { return m_inner.CanSeek; } }
		public override bool CanWrite { get { return m_inner.CanWrite; } }
		public override long Length { get { return m_inner.Length; } }

		public override long Position
		{
			get { return m_inner.Position; }
			set { m_inner.Position = value; }
		}

		public override void Flush ()
		{
			m_inner.Flush ();
		}

		public override long Seek ( long a_lOffset, SeekOrigin a_origin )
		{
			return m_inner.Seek ( a_lOffset, a_origin );
		}

		public override void SetLength ( long a_lLength )
		{
			m_inner.SetLength ( a_lLength );
		}

		public override int Read ( byte [] a_buffer, int a_iOffset, int a_iCount )
		{
			int iRead = m_inner.Read ( a_buffer, a_iOffset, a_iCount );
			for ( int i = a_iOffset; i < a_iOffset + iRead; i++ )
			{
				a_buffer [ i ] ^= m_mask;
			}
			return iRead;
		}

		public override void Write ( byte [] a_buffer, int a_iOffset, int a_iCount )
		{
			// The caller's buffer is left as it is.
			byte [] scrambled = new byte [ a_iCount ];
			for ( int i = 0; i < a_iCount; i++ )
			{
				scrambled [ i ] = ( byte ) ( a_buffer [ a_iOffset + i ] ^ m_mask );
			}
			m_inner.Write ( scrambled, 0, a_iCount );
		}

		protected override void Dispose ( bool a_bDisposing )
		{
			if ( a_bDisposing )
			{
				m_inner.Dispose ();
			}
			base.Dispose ( a_bDisposing );
		}
		#endregion
	}
}
