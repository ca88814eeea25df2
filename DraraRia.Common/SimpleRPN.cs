/*
 * Evaluates a four-operation arithmetic string in two passes. ToRPN turns infix text into a
 * postfix ArrayList of double numbers and char operators, using an operator stack. ComputeValue
 * folds that list with a value stack. A minus sign that stands alone becomes the unary operator
 * '~'; a plus sign that stands alone is dropped. Malformed input throws FormatException, either
 * from these methods or from double.Parse.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace DraraRia.Common
{
	/// <summary>
	/// 简单的四则运算：把表达式转成逆波兰式（后缀式）再计算，支持 + - * / 和括号。
	/// </summary>
	public class SimpleRPN
	{
		/// <summary>
		/// 计算表达式的值，如 25.00*0.8
		/// </summary>
		public static double ComputeRPN(string expression)
		{
			// For "25.00*0.8" the postfix list is [25, 0.8, '*'], and the result is 20.
			return ComputeValue(ToRPN(expression));
		}

		/// <summary>
		/// 中缀表达式转逆波兰式，返回数字(double)和运算符(char)的序列
		/// </summary>
		private static ArrayList ToRPN(string expression)
		{
			ArrayList output = new ArrayList();
			Stack operators = new Stack();
			// True at the start and after each binary operator. It decides whether '+' or '-' is a
			// sign or an operator.
			bool expectNumber = true;
			int i = 0;
			while (i < expression.Length)
			{
				char nowChar = expression[i];
				if (char.IsWhiteSpace(nowChar))
				{
					i++;
				}
				else if (expectNumber && (nowChar == '-' || nowChar == '+') && (i + 1 == expression.Length || !(char.IsDigit(expression[i + 1]) || expression[i + 1] == '.')))
				{//单独的正负号（后面是括号或空格）：负号作一元运算符 ~
					// A sign that is not followed by a digit or '.' is a prefix operator. For
					// "-(2+3)" the output is 2 3 + ~, which gives -5.
					if (nowChar == '-')
					{
						operators.Push('~');
					}
					i++;
				}
				else if (char.IsDigit(nowChar) || nowChar == '.' || (expectNumber && (nowChar == '-' || nowChar == '+')))
				{
					// A sign followed by a digit belongs to the literal, because the digit loop
					// starts one character after it. "3*-2" gives [3, -2, '*'], which is -6;
					// "1.2.3" makes double.Parse throw.
					int begin = i;
					i++;
					while (i < expression.Length && (char.IsDigit(expression[i]) || expression[i] == '.'))
					{
						i++;
					}
					output.Add(double.Parse(expression.Substring(begin, i - begin), CultureInfo.InvariantCulture));
					expectNumber = false;
				}
				else if (nowChar == '(')
				{
					operators.Push(nowChar);
					i++;
				}
				else if (nowChar == ')')
				{
					while (operators.Count > 0 && (char)operators.Peek() != '(')
					{
						output.Add(operators.Pop());
					}
					if (operators.Count == 0)
					{
						throw new FormatException("括号不匹配:" + expression);
					}
					operators.Pop();
					i++;
				}
				else if ("+-*/".IndexOf(nowChar) != -1)
				{
					// Popping on equal priority makes operators left-associative. "8-3-2" becomes
					// 8 3 - 2 -, which is 3, not 7.
					while (operators.Count > 0 && (char)operators.Peek() != '(' && Priority((char)operators.Peek()) >= Priority(nowChar))
					{
						output.Add(operators.Pop());
					}
					operators.Push(nowChar);
					expectNumber = true;
					i++;
				}
				else
				{
					throw new FormatException("无法识别的字符:" + expression);
				}
			}
			while (operators.Count > 0)
			{
				// An opening parenthesis still on the stack at the end had no matching ')'.
				if ((char)operators.Peek() == '(')
				{
					throw new FormatException("括号不匹配:" + expression);
				}
				output.Add(operators.Pop());
			}
			return output;
		}

		private static int Priority(char nowOperator)
		{
			// '~' binds tightest at 3, '*' and '/' are 2, and '+' and '-' are 1.
			return nowOperator == '~' ? 3 : (nowOperator == '*' || nowOperator == '/') ? 2 : 1;
		}

		/// <summary>
		/// 计算逆波兰式
		/// </summary>
		private static double ComputeValue(ArrayList rpn)
		{
			Stack values = new Stack();
			foreach (object item in rpn)
			{
				if (item is double)
				{
					values.Push(item);
					continue;
				}
				// If '~' arrives with no value on the stack, it falls through to the count check
				// and throws.
				if ((char)item == '~' && values.Count > 0)
				{
					values.Push(-(double)values.Pop());
					continue;
				}
				if (values.Count < 2)
				{
					throw new FormatException("表达式不完整");
				}
				// The right operand is popped first because it was pushed last.
				double right = (double)values.Pop();
				double left = (double)values.Pop();
				switch ((char)item)
				{
					case '+': values.Push(left + right); break;
					case '-': values.Push(left - right); break;
					case '*': values.Push(left * right); break;
					// The default case is '/'; dividing by zero gives infinity rather than an
					// exception.
					default: values.Push(left / right); break;
				}
			}
			// "2 3" parses to two numbers with no operator, which leaves two values here.
			if (values.Count != 1)
			{
				throw new FormatException("表达式不完整");
			}
			return (double)values.Pop();
		}
	}
}
