using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents class that provides colot inversion of the element.
    /// </summary>
    public class InvertColorEffect : ShaderEffect
    {
        /// <summary>
        /// Identifies the Input dependency property.
        /// </summary>
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(InvertColorEffect), 0);
        /// <summary>
        /// Initializes a new instance of the <see cref="InvertColorEffect"/> class.
        /// </summary>
        public InvertColorEffect()
        {
            // The compiled shader is loaded from a pack URI in this assembly, so the .ps file must
            // be built in as a resource.
            PixelShader = new PixelShader() { UriSource = UriExtensions.MakePackUri("ShaderEffects\\InvertColorEffect.ps") };
            // This pushes the initial Input value to the shader. Sampler register 0 must match the
            // shader's first sampler.
            UpdateShaderValue(InputProperty);
        }
        /// <summary>
        /// Gets or sets the Input brush that represents the source to apply effect.
        /// </summary>
        public Brush Input
        {
            get { return (Brush)GetValue(InputProperty); }
            set { SetValue(InputProperty, value); }
        }
    }
}
