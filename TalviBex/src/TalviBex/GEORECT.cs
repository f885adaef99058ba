using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace TalviBex
{
	/// <summary>
	/// GEORECT is a structure that defines the position of a rectangular window in the geographical 
	/// coordinate space. Because it is defined along the axis, its borders are always horizontal and vertical.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct GEORECT
	{
		/// <summary>
		/// X1 rectangle location
		/// </summary>
		public int X1;
		/// <summary>
		/// Y1 rectangle location
		/// </summary>
		public int Y1;
		/// <summary>
		/// X2 coordinate in geographical space
		/// </summary>
		public int X2;
		/// <summary>
		/// Y2 coordinate in geographical space
		/// </summary>
		public int Y2;

        /// <summary>
        /// Gets the GEOPOINT corresponding to the center of this GEORECT.
        /// </summary>
        /// <value></value>
        public GEOPOINT Center
        {
            get 
            {
                // Summed in double to avoid int overflow; the cast truncates toward zero, e.g.
                // X1=-3, X2=0 gives -1.5 then -1.
                double centerX = ((double)X1 + (double)X2) / 2.0;
                double centerY = ((double)Y1 + (double)Y2) / 2.0;
                GEOPOINT pt = new GEOPOINT();
                pt.Set((int)centerX, (int)centerY);
                return pt;
            }
        }

		/// <summary>
		/// Returns the value of the perimeter defined by the rectangle.
		/// Measurement units are the same as those used for X and Y coordinates.
		/// </summary>
		public double Perimeter
		{
			get { return 2.0 * (Math.Abs(this.X2 - this.X1) + Math.Abs(this.Y2 - this.Y1)); }
		}
		/// <summary>
		/// Returns the value of the surface defined by the rectangle.
		/// Measurement units are the same as those used for X and Y coordinates.
		/// </summary>
		public double Area
		{
			// The product is computed in double so large rectangles do not overflow.
			get { return Math.Abs(((double)this.X2 - this.X1) * ((double)this.Y2 - this.Y1)); }
		}

		/// <summary>
		/// Returns the Value of Width of the Rectangle.
		/// </summary>
		public int Width 
		{
			get { return Math.Abs(this.X2-this.X1); }
		}

		/// <summary>
		/// Returns the Value of Height of the Rectangle.
		/// </summary>
		public int Height 
		{
			get { return Math.Abs(this.Y2-this.Y1); }
		}

		/// <summary>
		/// Function used to set the rectangle with X1 = X2 = x, Y1 = Y2 = y.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		public void Set(int x, int y)
		{
			// Gives a degenerate rectangle, which IsEmpty reports as empty.
			this.X1 = this.X2 = x;
			this.Y1 = this.Y2 = y;
		}
		/// <summary>
		/// Used to initialize a rectangle from the specified points.
		/// </summary>
		/// <param name="x1"/><param name="y1"/><param name="x2"/><param name="y2"/>
		public void Set(int x1, int y1, int x2, int y2)
		{
			// Corners are reordered so X1 <= X2 and Y1 <= Y2 whatever order they are given in.
			SetNormalized(x1, y1, x2, y2);
		}
		/// <summary>
		/// Used to initialize a rectangle from the specified point.
		/// </summary>
		/// <param name="geoPoint">point.</param>
		public void Set(GEOPOINT geoPoint)
		{
			Set(geoPoint.X, geoPoint.Y);
		}
		/// <summary>
		/// Used to initialize a rectangle from the specified rect.
		/// </summary>
		/// <param name="rect">GEORECT source .</param>
		public void Set(GEORECT rect)
		{
			SetNormalized(rect.X1, rect.Y1, rect.X2, rect.Y2);
		}
		/// <summary>
		/// Cause the rectangle to inflate by the specified amounts. 
		/// </summary>
		/// <param name="ldX">The X value.</param>
		/// <param name="ldY">The Y value.</param>
		/// <returns>bool</returns>
		public bool Inflate(int ldX, int ldY)
		{
			// Negative amounts shrink the rectangle; if it would invert, e.g. width 4 inflated by
			// -3, nothing changes and false is returned.
			bool isOk = false;
			int x1	= this.X1 - ldX;
			int x2	= this.X2 + ldX;
			int y1	= this.Y1 - ldY;
			int y2	= this.Y2 + ldY;

			if (IsRectNormalized(x1, y1, x2, y2))
			{
				Set(x1, y1, x2, y2);
				isOk = true;
			}

			return isOk;
		}
		/// <summary>
		/// Moves the rectangle by the specified amount.
		/// </summary>
		/// <param name="ldX">The X value.</param>
		/// <param name="ldY">The Y value.</param>
		public void Offset(int ldX, int ldY)
		{
			// No normalization or overflow check; the order of corners is preserved.
			this.X1 += ldX;
			this.Y1 += ldY;
			this.X2 += ldX;
			this.Y2 += ldY;
		}
		/// <summary>
		/// Determines if this rectangle represents a rectangular region that contains the specified rectangle.
		/// </summary>
		/// <param name="rect">The GEORECT to test.</param>
		/// <returns></returns>
		public bool Contains(GEORECT rect)
		{
			bool isContained = false;
			// Any non-normalized rectangle, on either side, makes the test false rather than
			// normalizing first.
			if ((rect.IsRectNormalized()) && (IsRectNormalized()))
			{
				isContained = (this.X1 <= rect.X1 && this.X2 >= rect.X2 && 
					           this.Y1 <= rect.Y1 && this.Y2 >= rect.Y2);
			}
			return isContained;
		}
		/// <summary>
		/// Determines if this rectangle represents a rectangular region that contains the specified point.
		/// </summary>
		/// <param name="pt">The GEOPOINT to test.</param>
		/// <returns></returns>
		public bool Contains(GEOPOINT pt)
		{
			bool isContained = false;
			if (IsRectNormalized())
			{
				isContained = (this.X1 <= pt.X && this.X2 >= pt.X && 
					           this.Y1 <= pt.Y && this.Y2 >= pt.Y);
			}
			return isContained;
		}
		/// <summary>
		/// Determines if this rectangle represents a rectangular region that contains the specified rectangle.
		/// </summary>
		/// <param name="x1"/><param name="y1"/><param name="x2"/><param name="y2"/>
		/// <returns></returns>
		public bool Contains(int x1, int y1, int x2, int y2)
		{
			bool isContained = false;
			if ((IsRectNormalized(x1, y1, x2, y2)) && (IsRectNormalized()))
			{
				isContained = (this.X1 <= x1 && this.X2 >= x2 &&
					           this.Y1 <= y1 && this.Y2 >= y2);
			}
			return isContained;
		}
		/// <summary>
		/// Determines if this rectangle represents a rectangular region that contains the specified point.
		/// </summary>
		/// <param name="x"/><param name="y"/>
		/// <returns></returns>
		public bool Contains(int x, int y)
		{
			return Contains(x, y, x, y);
		}

		/// <summary>
		/// Determines if this rectangle intersects the specified rectangle
		/// </summary>
		/// <param name="rect">The GEORECT to test.</param>
		/// <returns></returns>
		public bool Intersects(GEORECT rect)
		{
			bool isIntersected = false;
			if ((rect.IsRectNormalized()) && (IsRectNormalized()))
			{
				isIntersected = (this.X2 >= rect.X1 && this.X1 <= rect.X2 && 
					             this.Y2 >= rect.Y1 && this.Y1 <= rect.Y2);
			}
			return isIntersected;
		}
		/// <summary>
		/// Determines if this rectangle intersects the specified rectangle.
		/// </summary>
		/// <param name="x1"/><param name="y1"/><param name="x2"/><param name="y2"/>
		/// <returns></returns>
		public bool Intersects(int x1, int y1, int x2, int y2)
		{
			// Unlike the GEORECT overload, no normalization check is done on either rectangle.
			return (this.X2 >= x1 && this.X1 <= x2 &&
				    this.Y2 >= y1 && this.Y1 <= y2 );
		}
		/// <summary>
		/// Function detects whether the rectangle touches the one passes in parameter.
		/// </summary>
		/// <param name="rect">The GEORECT to test.</param>
		/// <returns></returns>
		public bool Touches(GEORECT rect)
		{
			bool isTouched = false;
			if ((IsRectNormalized()) && (rect.IsRectNormalized()))
			{
				// True when the rectangles meet along an edge or at a corner.
				isTouched = Intersects(rect) && (this.X1 == rect.X2 || this.X2 == rect.X1 || 
					         this.Y1 == rect.Y2 || this.Y2 == rect.Y1);
			}

			return isTouched;
		}
		/// <summary>
		/// Finds the union of this rectangle and the specified point. 
		/// </summary>
		/// <param name="X"/><param name="Y"/>
		public void Union(int X, int Y)
		{
			// Assumes this rectangle is normalized; on an inverted rectangle both bounds may move.
			if (X < this.X1)
			{
				this.X1 = X;
			}
			if (X > this.X2)
			{
				this.X2 = X;
			}
			if (Y < this.Y1)
			{
				this.Y1 = Y;
			}
			if (Y > this.Y2)
			{
				this.Y2 = Y;
			}
		}
		/// <summary>
		/// Finds the union of this rectangle and the specified rectangle. The result is stored in this rect.
		/// </summary>
		/// <param name="rect"></param>
		public void Union(GEORECT rect)
		{
			this.Union(rect.X1, rect.Y1);
			this.Union(rect.X2, rect.Y2);
		}
		/// <summary>
		/// Sets the dimensions of this GEORECT to the union of the two
		/// rectangles that are passed in parameter
		/// </summary>
		/// <param name="rect1">rectangle 1</param>
		/// <param name="rect2">rectangle 2</param>
		public void Union(GEORECT rect1, GEORECT rect2)
		{
			// Both inputs are normalized before merging so that Union(int, int) sees ordered
			// bounds.
			Set(rect1);
			this.Normalize();
			GEORECT test = rect2;
			test.Normalize();
			this.Union(test);
		}
		/// <summary>
		/// Exchange values so as to have X1 &lt;= X2 and Y1 &lt;= Y2.
		/// </summary>
		public void Normalize()
		{
			int temp;
			if( X1 > X2)
			{
				temp = X1;
				X1 = X2;
				X2 = temp;
			}
			if (  Y1 > Y2 )
			{
				temp = Y1;
				Y1 = Y2;
				Y2 = temp;
			} 
		} 
		/// <summary>
		/// Returns true if the rectangle is normalized (ie : X1 &lt;= X2 and Y1 &lt;= Y2);
		/// </summary>
		/// <returns></returns>
		public bool IsRectNormalized()
		{
			return (X1 <= X2  && Y1 <= Y2);
		} 
		/// <summary>
		/// Returns true if the rectangle is empty.
		/// </summary>
		/// <returns></returns>
		public bool IsEmpty()
		{
			// Only a single point is empty; a zero-width but tall rectangle is not.
			return (this.X1 == this.X2 && this.Y1 == this.Y2);
		}

		/// <summary>
		/// The == operator compares two rectangles.
		/// </summary>
		/// <param name="rect1"></param>
		/// <param name="rect2"></param>
		/// <returns></returns>
		public static bool operator == ( GEORECT rect1, GEORECT rect2) 
		{
			// Each axis matches with either corner order, so (0,0,2,3) equals (2,3,0,0);
			// GetHashCode uses only X1 and so can differ for such equal rectangles.
			return ((rect1.X1 == rect2.X1 && rect1.X2 == rect2.X2 ||
					 rect1.X1 == rect2.X2 && rect1.X2 == rect2.X1  )
					&& 
					(rect1.Y1 == rect2.Y1 && rect1.Y2 == rect2.Y2 ||
					 rect1.Y1 == rect2.Y2 && rect1.Y2 == rect2.Y1  ) );
		}
		/// <summary>
		/// The != operator compares two rectangles.
		/// </summary>
		/// <param name="rect1"></param>
		/// <param name="rect2"></param>
		/// <returns></returns>
		public static bool operator !=( GEORECT rect1, GEORECT rect2) 
		{
			return !(rect1 == rect2);
		}
		/// <summary>
		/// Test for equality between two objects.
		/// </summary>
		/// <param name="obj">object to test</param>
		/// <returns></returns>
		public override bool Equals(object obj) 
		{
			bool res=false;
			if (obj != null && obj.GetType() == typeof(GEORECT))
			{
				res = ( this == (GEORECT) obj );
			}
			return res;
		} 
		/// <summary>
		/// Returns the hashCode for this structure.
		/// </summary>
		/// <returns></returns>
		public override Int32 GetHashCode () 
		{
			return this.X1;
		} 

		private bool IsRectNormalized (int x1 , int y1 , int x2 , int y2)
		{
			return ( x1 <= x2  && y1 <= y2 );
		} 
		private void SetNormalized (int x1 ,int y1 ,int x2 ,int y2)
		{
			this.X1 = Math.Min(x1, x2);
			this.Y1 = Math.Min(y1, y2);
			this.X2 = Math.Max(x1, x2);
			this.Y2 = Math.Max(y1, y2);
		} 
		private void SetNormalized (GEORECT rect)
		{
			SetNormalized (rect.X1 , rect.Y1 , rect.X2 , rect.Y2);
		} 
	}
}
