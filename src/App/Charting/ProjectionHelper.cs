using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace App.Charting
{
    /// <summary>
    /// Projects the 3-D table view's model onto the screen: the model's own transforms, then the
    /// camera's view and projection, then the viewport's pixels.
    /// </summary>
    public static class ProjectionHelper
    {
        /// <summary>
        /// The transform from the model's coordinates to the viewport's pixels. success is false
        /// while the model is not in a viewport or the viewport has no size or camera yet.
        /// </summary>
        public static Matrix3D GetWorldToScreenTransform(Visual3D visual, out Viewport3DVisual viewport, out bool success)
        {
            Matrix3D matrix = Matrix3D.Identity;
            viewport = null;
            success = false;
            DependencyObject current = visual;
            while (current is Visual3D visual3D)
            {
                Transform3D transform = (Transform3D)visual3D.GetValue(ModelVisual3D.TransformProperty);
                if (transform != null)
                    matrix.Append(transform.Value);
                current = VisualTreeHelper.GetParent(current);
            }
            viewport = current as Viewport3DVisual;
            if (viewport == null || viewport.Camera == null || viewport.Viewport.Width <= 0 || viewport.Viewport.Height <= 0)
                return matrix;
            double aspect = viewport.Viewport.Width / viewport.Viewport.Height;
            matrix.Append(GetViewMatrix(viewport.Camera));
            matrix.Append(GetProjectionMatrix(viewport.Camera, aspect));
            matrix.Append(GetHomogeneousToViewportTransform(viewport.Viewport));
            success = true;
            return matrix;
        }

        /// <summary>The angle between two directions, in radians (0 to pi).</summary>
        public static double AngleBetween(Vector3D first, Vector3D second)
        {
            return Vector3D.AngleBetween(first, second) * Math.PI / 180.0;
        }

        private static Matrix3D GetViewMatrix(Camera camera)
        {
            if (!(camera is ProjectionCamera projection))
                return camera is MatrixCamera matrixCamera ? matrixCamera.ViewMatrix : Matrix3D.Identity;
            Vector3D zAxis = -projection.LookDirection;
            zAxis.Normalize();
            Vector3D xAxis = Vector3D.CrossProduct(projection.UpDirection, zAxis);
            xAxis.Normalize();
            Vector3D yAxis = Vector3D.CrossProduct(zAxis, xAxis);
            Vector3D position = (Vector3D)projection.Position;
            Matrix3D view = new Matrix3D(
                xAxis.X, yAxis.X, zAxis.X, 0,
                xAxis.Y, yAxis.Y, zAxis.Y, 0,
                xAxis.Z, yAxis.Z, zAxis.Z, 0,
                -Vector3D.DotProduct(xAxis, position), -Vector3D.DotProduct(yAxis, position), -Vector3D.DotProduct(zAxis, position), 1);
            if (projection.Transform != null && !projection.Transform.Value.IsIdentity)
            {
                Matrix3D cameraTransform = projection.Transform.Value;
                cameraTransform.Invert();
                cameraTransform.Append(view);
                return cameraTransform;
            }
            return view;
        }

        private static Matrix3D GetProjectionMatrix(Camera camera, double aspect)
        {
            switch (camera)
            {
                case PerspectiveCamera perspective:
                    {
                        double xScale = 1.0 / Math.Tan(Math.PI * perspective.FieldOfView / 360.0);
                        double yScale = aspect * xScale;
                        double near = perspective.NearPlaneDistance;
                        double far = perspective.FarPlaneDistance;
                        double zScale = double.IsPositiveInfinity(far) ? -1 : far / (near - far);
                        double zOffset = near * zScale;
                        return new Matrix3D(xScale, 0, 0, 0, 0, yScale, 0, 0, 0, 0, zScale, -1, 0, 0, zOffset, 0);
                    }
                case OrthographicCamera orthographic:
                    {
                        double xScale = 2.0 / orthographic.Width;
                        double yScale = xScale * aspect;
                        double near = orthographic.NearPlaneDistance;
                        double far = orthographic.FarPlaneDistance;
                        double zScale = double.IsPositiveInfinity(far) ? 0 : 1.0 / (near - far);
                        return new Matrix3D(xScale, 0, 0, 0, 0, yScale, 0, 0, 0, 0, zScale, 0, 0, 0, near * zScale, 1);
                    }
                case MatrixCamera matrixCamera:
                    return matrixCamera.ProjectionMatrix;
                default:
                    return Matrix3D.Identity;
            }
        }

        private static Matrix3D GetHomogeneousToViewportTransform(Rect viewport)
        {
            double scaleX = viewport.Width / 2;
            double scaleY = viewport.Height / 2;
            return new Matrix3D(scaleX, 0, 0, 0, 0, -scaleY, 0, 0, 0, 0, 1, 0, viewport.X + scaleX, viewport.Y + scaleY, 0, 1);
        }
    }
}
