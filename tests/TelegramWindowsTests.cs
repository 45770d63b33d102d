using System;
using System.Windows.Forms;
using BaseCommonLibrary;
using ControlsAndWindows;
using Xunit;

namespace Tests
{
	public class TelegramWindowsTests
	{
		// Rule: a TextBoxValidatorHandler checks on every text change; a failing check shows its message and the
		// error colours, a passing one hides the label and gives the control back its own colours.
		[Fact]
		public void TextBoxValidatorShowsAndClearsTheError()
		{
			var box = new TextBox { Text = "УУЕЕ" };
			var label = new Label();
			var back = box.BackColor;
			new TextBoxValidatorHandler(box, label, tb => new ValidateResult(tb.Text.Length == 4, "Код аэродрома: 4 буквы"));
			box.Text = "УУЕ";
			Assert.Equal("Код аэродрома: 4 буквы", label.Text);
			Assert.Equal(ZENDALOR.Resources.Colors.ControlValidationErrorBackColor, box.BackColor);
			box.Text = "УЛЛИ";
			Assert.Equal("", label.Text);
			Assert.Equal(back, box.BackColor);
		}

		// Rule: the validator given to a handler wins over nothing else; a Validator made without a method refuses to check.
		[Fact]
		public void ValidatorWithoutMethodRefusesToCheck()
		{
			Assert.Throws<Exception>(() => new Validator<TextBox>().Validate(new TextBox()));
			Assert.Throws<ArgumentNullException>(() => new TextBoxValidatorHandler(new TextBox(), null, (Validator<TextBox>)null));
		}
	}
}
