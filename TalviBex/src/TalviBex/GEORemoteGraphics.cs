using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace TalviBex
{
	/// <summary>
	/// Summary description for RemoteGraphics.
	/// </summary>
    [Serializable]
    public class GEORemoteGraphics
	{
		
		private byte[]				m_Bytes; 
		private Rectangle			m_rectBounds;
		private PixelFormat			m_pixFormat;
        
		public GEORemoteGraphics()
		{
			m_pixFormat = PixelFormat.Format24bppRgb;				
		}
		
		private GEORemoteGraphics( PixelFormat pixForm)
		{
			m_pixFormat = pixForm;				
		}

		public GEORemoteGraphics(Rectangle rectangle)
		{
			m_rectBounds= rectangle;
			m_pixFormat = PixelFormat.Format24bppRgb;				
		}
		
		private GEORemoteGraphics( PixelFormat pixForm, Rectangle rectangle)
		{
			m_rectBounds= rectangle;
			m_pixFormat = pixForm;				
		}

		public void SetBuffer( byte[] bytes)
		{
			m_Bytes = bytes;
		}
		
		public byte[] GetBuffer()
		{
			return m_Bytes;
		}
		
		public void SetBounds( Rectangle bounds)
		{
			m_rectBounds = bounds;
		}
		
		public Rectangle GetBounds()
		{
			return m_rectBounds;
		}
		
		public PixelFormat GetPixelFormat()
		{
			return m_pixFormat;
		}


		/// <summary>
		/// Copies the bitmap data relayed to the remote primitive to the specified <see cref="Graphics"/> object.
		/// </summary>
		/// <param name="graphics">Reference to the destination graphics object.</param>
		public void ToGraphics( ref Graphics graphics)
		{
			// m_Bytes must have been set through SetBuffer first.
			using( MemoryStream memtream = new MemoryStream( m_Bytes))
			{
				BinaryFormatter binFormatter = new BinaryFormatter();
				// The binder accepts only the Bitmap type name; any other type named in the stream
				// throws SerializationException.
				binFormatter.Binder = new BitmapOnlyBinder();

				using( Bitmap bitmap = ( Bitmap) binFormatter.Deserialize( memtream))
				{
					// The image is scaled to m_rectBounds. The stream and the bitmap are disposed
					// once drawing is done.
					graphics.DrawImage( bitmap, m_rectBounds);
				}
			}
		}

		// Restricts deserialization of the buffer to bitmaps only
		private sealed class BitmapOnlyBinder : SerializationBinder
		{
			public override Type BindToType( string assemblyName, string typeName)
			{
				if( typeName == typeof( Bitmap).FullName)
				{
					return typeof( Bitmap);
				}

				throw new SerializationException( "Unexpected type in remote graphics buffer: " + typeName);
			}
		}
	}
}
