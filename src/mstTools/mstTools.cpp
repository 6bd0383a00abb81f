// mstTools: the native grid engine behind src/mstTools.cs. Every export is extern "C" and cdecl with the
// names and parameters of the wrapper's DllImports. Maps are kept on the drive, one file per map name,
// in the folder "mstTools" under the system temp directory.
#include <algorithm>
#include <cctype>
#include <charconv>
#include <cmath>
#include <cstdint>
#include <filesystem>
#include <fstream>
#include <sstream>
#include <stdexcept>
#include <string>
#include <type_traits>
#include <vector>

namespace
{
	// A grid: values north row first, each row from west to east; (xll, yll) is the lower-left corner.
	struct Map
	{
		int64_t cols = 0, rows = 0;
		double xll = 0, yll = 0, cell = 0, nodata = -9999;
		std::string metadata;
		std::vector<double> values;

		double& at(int64_t col, int64_t row) { return values[row * cols + col]; }
		bool isNoData(double v) const { return v == nodata || std::isnan(v); }
		double top() const { return yll + rows * cell; }
	};

	bool gSuccess = true;
	std::string gError;
	std::string gResult;
	bool gHasResult = false;

	struct Failure : std::runtime_error
	{
		using std::runtime_error::runtime_error;
	};

	// Runs one command: success and an empty error, or failure with the error text of what it threw.
	// A command that stores a string result has no result when it fails.
	template <class F>
	auto Command(F f, bool StoresResult = false) -> decltype(f())
	{
		gSuccess = true;
		gError.clear();
		try
		{
			return f();
		}
		catch (const std::exception& e)
		{
			gSuccess = false;
			gError = e.what();
			if (StoresResult)
			{
				gHasResult = false;
			}
		}
		if constexpr (!std::is_void_v<decltype(f())>)
		{
			return {};
		}
	}

	const char* StoreResult(const std::string& s)
	{
		gResult = s;
		gHasResult = true;
		return gResult.c_str();
	}

	// Shortest text that reads back as the same double.
	std::string Text(double v)
	{
		char buf[32];
		auto r = std::to_chars(buf, buf + sizeof buf, v);
		return std::string(buf, r.ptr);
	}

	bool ParseNumber(const std::string& token, double& v)
	{
		const char* first = token.data();
		const char* last = first + token.size();
		if (first != last && *first == '+')
		{
			++first;
		}
		auto r = std::from_chars(first, last, v);
		return r.ec == std::errc() && r.ptr == last;
	}

	std::vector<std::string> Tokens(const std::string& line)
	{
		std::istringstream in(line);
		std::vector<std::string> tokens;
		std::string t;
		while (in >> t)
		{
			tokens.push_back(t);
		}
		return tokens;
	}

	std::filesystem::path MapPath(const std::string& name)
	{
		std::filesystem::path dir = std::filesystem::temp_directory_path() / "mstTools";
		std::filesystem::create_directories(dir);
		return dir / (name + ".grid");
	}

	Map ReadMap(const std::string& name)
	{
		std::ifstream in(MapPath(name), std::ios::binary);
		if (!in)
		{
			throw Failure("Map '" + name + "' does not exist.");
		}
		Map m;
		uint64_t length = 0;
		in.read(reinterpret_cast<char*>(&m.cols), sizeof m.cols);
		in.read(reinterpret_cast<char*>(&m.rows), sizeof m.rows);
		in.read(reinterpret_cast<char*>(&m.xll), sizeof m.xll);
		in.read(reinterpret_cast<char*>(&m.yll), sizeof m.yll);
		in.read(reinterpret_cast<char*>(&m.cell), sizeof m.cell);
		in.read(reinterpret_cast<char*>(&m.nodata), sizeof m.nodata);
		in.read(reinterpret_cast<char*>(&length), sizeof length);
		if (in && m.cols >= 0 && m.rows >= 0 && length < (1u << 30))
		{
			m.metadata.resize(length);
			in.read(m.metadata.data(), length);
			m.values.resize(m.cols * m.rows);
			in.read(reinterpret_cast<char*>(m.values.data()), m.values.size() * sizeof(double));
		}
		if (!in)
		{
			throw Failure("Map '" + name + "' is damaged.");
		}
		return m;
	}

	void WriteMap(const std::string& name, const Map& m)
	{
		std::ofstream out(MapPath(name), std::ios::binary | std::ios::trunc);
		uint64_t length = m.metadata.size();
		out.write(reinterpret_cast<const char*>(&m.cols), sizeof m.cols);
		out.write(reinterpret_cast<const char*>(&m.rows), sizeof m.rows);
		out.write(reinterpret_cast<const char*>(&m.xll), sizeof m.xll);
		out.write(reinterpret_cast<const char*>(&m.yll), sizeof m.yll);
		out.write(reinterpret_cast<const char*>(&m.cell), sizeof m.cell);
		out.write(reinterpret_cast<const char*>(&m.nodata), sizeof m.nodata);
		out.write(reinterpret_cast<const char*>(&length), sizeof length);
		out.write(m.metadata.data(), length);
		out.write(reinterpret_cast<const char*>(m.values.data()), m.values.size() * sizeof(double));
		if (!out)
		{
			throw Failure("Map '" + name + "' could not be written.");
		}
	}

	std::ifstream OpenText(const std::string& file)
	{
		std::ifstream in(file);
		if (!in)
		{
			throw Failure("Cannot open file '" + file + "'.");
		}
		return in;
	}

	bool GetLine(std::istream& in, std::string& line)
	{
		if (!std::getline(in, line))
		{
			return false;
		}
		if (!line.empty() && line.back() == '\r')
		{
			line.pop_back();
		}
		return true;
	}

	// The cells of m whose centres lie inside the rectangle, as a new map with m's metadata.
	Map Cut(Map& m, const std::string& name, double xNW, double yNW, double xSE, double ySE)
	{
		if (!(xNW < xSE && yNW > ySE))
		{
			throw Failure("The corner (" + Text(xNW) + ", " + Text(yNW) + ") is not north-west of (" + Text(xSE) + ", " + Text(ySE) + ").");
		}
		const double eps = 1e-9;
		int64_t c0 = std::max<int64_t>(0, std::ceil((xNW - m.xll) / m.cell - 0.5 - eps));
		int64_t c1 = std::min<int64_t>(m.cols - 1, std::floor((xSE - m.xll) / m.cell - 0.5 + eps));
		int64_t r0 = std::max<int64_t>(0, std::ceil((m.top() - yNW) / m.cell - 0.5 - eps));
		int64_t r1 = std::min<int64_t>(m.rows - 1, std::floor((m.top() - ySE) / m.cell - 0.5 + eps));
		if (c0 > c1 || r0 > r1)
		{
			throw Failure("No cell of map '" + name + "' lies inside the rectangle.");
		}
		Map d = m;
		d.cols = c1 - c0 + 1;
		d.rows = r1 - r0 + 1;
		d.xll = m.xll + c0 * m.cell;
		d.yll = m.top() - (r1 + 1) * m.cell;
		d.values.clear();
		for (int64_t r = r0; r <= r1; r++)
		{
			for (int64_t c = c0; c <= c1; c++)
			{
				d.values.push_back(m.at(c, r));
			}
		}
		return d;
	}

	// dest = src with f applied to every cell that holds data.
	template <class F>
	void Transform(const char* src, const char* dest, F f)
	{
		Command([&] {
			Map m = ReadMap(src);
			for (double& v : m.values)
			{
				if (!m.isNoData(v))
				{
					v = f(v);
				}
			}
			WriteMap(dest, m);
		});
	}

	// dest = map1 op map2, cell by cell; no data in either, or an op result that is not a number, gives no data.
	template <class F>
	void Combine(const char* map1, const char* map2, const char* dest, F op)
	{
		Command([&] {
			Map a = ReadMap(map1);
			Map b = ReadMap(map2);
			if (a.cols != b.cols || a.rows != b.rows || a.xll != b.xll || a.yll != b.yll || a.cell != b.cell)
			{
				throw Failure("Maps '" + std::string(map1) + "' and '" + map2 + "' differ in size, corner or resolution.");
			}
			for (size_t i = 0; i < a.values.size(); i++)
			{
				double v = a.isNoData(a.values[i]) || b.isNoData(b.values[i]) ? NAN : op(a.values[i], b.values[i]);
				a.values[i] = std::isnan(v) ? a.nodata : v;
			}
			WriteMap(dest, a);
		});
	}
}

extern "C"
{
	bool mstLastCmdSuccess()
	{
		return gSuccess;
	}

	const char* mstLastError()
	{
		return gError.c_str();
	}

	const char* mstLastResult()
	{
		return gHasResult ? gResult.c_str() : nullptr;
	}

	bool mstMapExists(const char* StgMapName)
	{
		return Command([&] { return std::filesystem::exists(MapPath(StgMapName)); });
	}

	void mstDeleteMap(const char* StgMapName)
	{
		Command([&] {
			if (!std::filesystem::remove(MapPath(StgMapName)))
			{
				throw Failure("Map '" + std::string(StgMapName) + "' does not exist.");
			}
		});
	}

	void mstRenameMap(const char* StgOldName, const char* StgNewName)
	{
		Command([&] {
			if (!std::filesystem::exists(MapPath(StgOldName)))
			{
				throw Failure("Map '" + std::string(StgOldName) + "' does not exist.");
			}
			std::filesystem::rename(MapPath(StgOldName), MapPath(StgNewName));
		});
	}

	const char* mstGetMetadata(const char* StgMapName)
	{
		return Command([&] { return StoreResult(ReadMap(StgMapName).metadata); }, true);
	}

	void mstSetMetadata(const char* StgMapName, const char* StgMetadata)
	{
		Command([&] {
			Map m = ReadMap(StgMapName);
			m.metadata = StgMetadata;
			WriteMap(StgMapName, m);
		});
	}

	// SCENGEN output: header lines, then 144 x 72 numbers of a global 2.5-degree grid, north row first.
	void mstLoadMAGICCFile(const char* StgMapName, const char* StgFileName)
	{
		Command([&] {
			const std::string file = StgFileName;
			std::ifstream in = OpenText(file);
			Map m;
			m.cols = 144;
			m.rows = 72;
			m.xll = -180;
			m.yll = -90;
			m.cell = 2.5;
			m.nodata = -999;
			std::string line;
			bool inHeader = true;
			for (int number = 1; m.values.size() < size_t(m.cols * m.rows) && GetLine(in, line); number++)
			{
				std::vector<std::string> tokens = Tokens(line);
				std::vector<double> values(tokens.size());
				size_t parsed = 0;
				while (parsed < tokens.size() && ParseNumber(tokens[parsed], values[parsed]))
				{
					parsed++;
				}
				if (inHeader && (tokens.empty() || parsed < tokens.size()))
				{
					m.metadata += (m.metadata.empty() ? "" : "\r\n") + line;
					continue;
				}
				inHeader = false;
				if (parsed < tokens.size())
				{
					throw Failure("Bad number '" + tokens[parsed] + "' at line " + std::to_string(number) + " of file '" + file + "'.");
				}
				values.resize(std::min(values.size(), size_t(m.cols * m.rows) - m.values.size()));
				m.values.insert(m.values.end(), values.begin(), values.end());
			}
			if (m.values.size() < size_t(m.cols * m.rows))
			{
				throw Failure("File '" + file + "' holds " + std::to_string(m.values.size()) + " numbers; a SCENGEN map needs " + std::to_string(m.cols * m.rows) + ".");
			}
			WriteMap(StgMapName, m);
		});
	}

	void mstLoadARCGISFile(const char* StgMapName, const char* StgFileName)
	{
		Command([&] {
			const std::string file = StgFileName;
			std::ifstream in = OpenText(file);
			Map m;
			double ncols = -1, nrows = -1, x = NAN, y = NAN, cell = NAN;
			bool xCenter = false, yCenter = false;
			std::string line;
			std::vector<std::string> tokens;
			int number = 0;
			while (GetLine(in, line))
			{
				number++;
				tokens = Tokens(line);
				double v;
				if (tokens.empty())
				{
					continue;
				}
				if (ParseNumber(tokens[0], v))
				{
					break;
				}
				std::string key = tokens[0];
				for (char& ch : key)
				{
					ch = std::tolower(static_cast<unsigned char>(ch));
				}
				if (tokens.size() != 2 || !ParseNumber(tokens[1], v))
				{
					throw Failure("Bad header line " + std::to_string(number) + " in file '" + file + "'.");
				}
				if (key == "ncols") ncols = v;
				else if (key == "nrows") nrows = v;
				else if (key == "xllcorner" || key == "xllcenter") { x = v; xCenter = key == "xllcenter"; }
				else if (key == "yllcorner" || key == "yllcenter") { y = v; yCenter = key == "yllcenter"; }
				else if (key == "cellsize") cell = v;
				else if (key == "nodata_value") m.nodata = v;
				tokens.clear();
			}
			if (ncols < 1 || nrows < 1 || std::isnan(x) || std::isnan(y) || !(cell > 0))
			{
				throw Failure("File '" + file + "' lacks ncols, nrows, xllcorner, yllcorner or cellsize.");
			}
			m.cols = int64_t(ncols);
			m.rows = int64_t(nrows);
			m.cell = cell;
			m.xll = xCenter ? x - cell / 2 : x;
			m.yll = yCenter ? y - cell / 2 : y;
			for (int64_t row = 0; row < m.rows; row++)
			{
				if (row > 0)
				{
					if (!GetLine(in, line))
					{
						throw Failure("File '" + file + "' has " + std::to_string(row) + " rows; its header says " + std::to_string(m.rows) + ".");
					}
					number++;
					tokens = Tokens(line);
				}
				if (int64_t(tokens.size()) != m.cols)
				{
					throw Failure("Line " + std::to_string(number) + " of file '" + file + "' has " + std::to_string(tokens.size()) + " values; ncols is " + std::to_string(m.cols) + ".");
				}
				for (const std::string& t : tokens)
				{
					double v;
					if (!ParseNumber(t, v))
					{
						throw Failure("Bad number '" + t + "' at line " + std::to_string(number) + " of file '" + file + "'.");
					}
					m.values.push_back(v);
				}
			}
			WriteMap(StgMapName, m);
		});
	}

	void mstWriteARCGISFile(const char* StgMapName, const char* StgFileName)
	{
		Command([&] {
			Map m = ReadMap(StgMapName);
			std::ofstream out(StgFileName, std::ios::trunc);
			out << "ncols " << m.cols << "\nnrows " << m.rows << "\nxllcorner " << Text(m.xll) << "\nyllcorner " << Text(m.yll)
				<< "\ncellsize " << Text(m.cell) << "\nNODATA_value " << Text(m.nodata) << "\n";
			for (int64_t r = 0; r < m.rows; r++)
			{
				for (int64_t c = 0; c < m.cols; c++)
				{
					out << (c ? " " : "") << Text(m.at(c, r));
				}
				out << "\n";
			}
			out.close();
			if (!out)
			{
				throw Failure("Cannot write file '" + std::string(StgFileName) + "'.");
			}
		});
	}

	uint32_t mstGetXDimension(const char* StgMapName)
	{
		return Command([&] {
			Map m = ReadMap(StgMapName);
			StoreResult(std::to_string(m.cols));
			return uint32_t(m.cols);
		}, true);
	}

	uint32_t mstGetYDimension(const char* StgMapName)
	{
		return Command([&] {
			Map m = ReadMap(StgMapName);
			StoreResult(std::to_string(m.rows));
			return uint32_t(m.rows);
		}, true);
	}

	double mstGetResolution(const char* StgMapName)
	{
		return Command([&] {
			Map m = ReadMap(StgMapName);
			StoreResult(Text(m.cell));
			return m.cell;
		}, true);
	}

	void mstExtract(const char* StgSourceMapName, const char* StgDestMapName, double DblXNW, double DblYNW, double DblXSE, double DblYSE)
	{
		Command([&] {
			Map m = ReadMap(StgSourceMapName);
			WriteMap(StgDestMapName, Cut(m, StgSourceMapName, DblXNW, DblYNW, DblXSE, DblYSE));
		});
	}

	// Every cell of the source whose centre falls on a mask cell equal to DblMaskValue becomes DblMaskedValue.
	void mstMask(const char* StgSourceMapName, const char* StgMaskName, const char* StgDestMapName, double DblMaskValue, double DblMaskedValue)
	{
		Command([&] {
			Map m = ReadMap(StgSourceMapName);
			Map mask = ReadMap(StgMaskName);
			for (int64_t r = 0; r < m.rows; r++)
			{
				for (int64_t c = 0; c < m.cols; c++)
				{
					double mc = std::floor((m.xll + (c + 0.5) * m.cell - mask.xll) / mask.cell);
					double mr = std::floor((mask.top() - (m.top() - (r + 0.5) * m.cell)) / mask.cell);
					if (mc >= 0 && mc < mask.cols && mr >= 0 && mr < mask.rows && mask.at(int64_t(mc), int64_t(mr)) == DblMaskValue && !m.isNoData(m.at(c, r)))
					{
						m.at(c, r) = DblMaskedValue;
					}
				}
			}
			WriteMap(StgDestMapName, m);
		});
	}

	// The part of each map that lies in the area both cover.
	void mstIntersection(const char* StgMap1Name, const char* StgMap2Name, const char* StgMap1IntName, const char* StgMap2IntName)
	{
		Command([&] {
			Map a = ReadMap(StgMap1Name);
			Map b = ReadMap(StgMap2Name);
			double west = std::max(a.xll, b.xll), east = std::min(a.xll + a.cols * a.cell, b.xll + b.cols * b.cell);
			double south = std::max(a.yll, b.yll), north = std::min(a.top(), b.top());
			if (west >= east || south >= north)
			{
				throw Failure("Maps '" + std::string(StgMap1Name) + "' and '" + StgMap2Name + "' share no area.");
			}
			Map aInt = Cut(a, StgMap1Name, west, north, east, south);
			Map bInt = Cut(b, StgMap2Name, west, north, east, south);
			WriteMap(StgMap1IntName, aInt);
			WriteMap(StgMap2IntName, bInt);
		});
	}

	void mstSubdivide(const char* StgSourceMapName, const char* StgDestMapName, int IntSegments)
	{
		Command([&] {
			Map m = ReadMap(StgSourceMapName);
			if (IntSegments < 1)
			{
				throw Failure("Map '" + std::string(StgSourceMapName) + "' cannot be divided into " + std::to_string(IntSegments) + " segments.");
			}
			Map d = m;
			d.cols = m.cols * IntSegments;
			d.rows = m.rows * IntSegments;
			d.cell = m.cell / IntSegments;
			d.values.clear();
			for (int64_t r = 0; r < d.rows; r++)
			{
				for (int64_t c = 0; c < d.cols; c++)
				{
					d.values.push_back(m.at(c / IntSegments, r / IntSegments));
				}
			}
			WriteMap(StgDestMapName, d);
		});
	}

	// The same extent at a cell size that goes a whole number of times into the source's. Each new cell is
	// interpolated between the centres of the four nearest source cells, edge cells standing in beyond the
	// edge; where one of those is no data, the new cell takes the value of the source cell it lies in.
	void mstBilinearInterpolation(const char* StgSourceMapName, const char* StgDestMapName, double DblNewResolution)
	{
		Command([&] {
			Map m = ReadMap(StgSourceMapName);
			double k = m.cell / DblNewResolution;
			if (!(DblNewResolution > 0) || std::round(k) < 1 || std::fabs(k - std::round(k)) > 1e-6)
			{
				throw Failure("The resolution " + Text(DblNewResolution) + " does not go a whole number of times into " + Text(m.cell) + ", the resolution of map '" + StgSourceMapName + "'.");
			}
			int64_t n = int64_t(std::round(k));
			Map d = m;
			d.cols = m.cols * n;
			d.rows = m.rows * n;
			d.cell = m.cell / n;
			d.values.clear();
			auto clampCol = [&](int64_t c) { return std::min(std::max<int64_t>(c, 0), m.cols - 1); };
			auto clampRow = [&](int64_t r) { return std::min(std::max<int64_t>(r, 0), m.rows - 1); };
			for (int64_t r = 0; r < d.rows; r++)
			{
				double fy = (r + 0.5) / n - 0.5;
				int64_t r0 = int64_t(std::floor(fy));
				double ty = fy - r0;
				for (int64_t c = 0; c < d.cols; c++)
				{
					double fx = (c + 0.5) / n - 0.5;
					int64_t c0 = int64_t(std::floor(fx));
					double tx = fx - c0;
					double nw = m.at(clampCol(c0), clampRow(r0)), ne = m.at(clampCol(c0 + 1), clampRow(r0));
					double sw = m.at(clampCol(c0), clampRow(r0 + 1)), se = m.at(clampCol(c0 + 1), clampRow(r0 + 1));
					if (m.isNoData(nw) || m.isNoData(ne) || m.isNoData(sw) || m.isNoData(se))
					{
						d.values.push_back(m.at(c / n, r / n));
					}
					else
					{
						d.values.push_back((nw * (1 - tx) + ne * tx) * (1 - ty) + (sw * (1 - tx) + se * tx) * ty);
					}
				}
			}
			WriteMap(StgDestMapName, d);
		});
	}

	void mstAdd(const char* StgMap1Name, const char* StgMap2Name, const char* StgSum)
	{
		Combine(StgMap1Name, StgMap2Name, StgSum, [](double a, double b) { return a + b; });
	}

	void mstMultiply(const char* StgMap1Name, const char* StgMap2Name, const char* StgProduct)
	{
		Combine(StgMap1Name, StgMap2Name, StgProduct, [](double a, double b) { return a * b; });
	}

	void mstSubtract(const char* StgMap1Name, const char* StgMap2Name, const char* StgDifference)
	{
		Combine(StgMap1Name, StgMap2Name, StgDifference, [](double a, double b) { return a - b; });
	}

	void mstDivide(const char* StgMap1Name, const char* StgMap2Name, const char* StgDividend)
	{
		Combine(StgMap1Name, StgMap2Name, StgDividend, [](double a, double b) { return b == 0 ? NAN : a / b; });
	}

	void mstScalarMultiply(const char* StgSourceMap, const char* StgDestMap, double DblScalar)
	{
		Transform(StgSourceMap, StgDestMap, [&](double v) { return v * DblScalar; });
	}

	void mstScalarDivide(const char* StgSourceMap, const char* StgDestMap, double DblScalar)
	{
		if (DblScalar == 0)
		{
			Command([&] { throw Failure("Map '" + std::string(StgSourceMap) + "' cannot be divided by 0."); });
			return;
		}
		Transform(StgSourceMap, StgDestMap, [&](double v) { return v / DblScalar; });
	}

	void mstRoundContents(const char* StgSourceMapName, const char* StgDestMapName)
	{
		Transform(StgSourceMapName, StgDestMapName, [](double v) { return std::round(v); });
	}

	double mstGetValueCoords(const char* StgMapName, double DblX, double DblY)
	{
		return Command([&] {
			Map m = ReadMap(StgMapName);
			double c = std::floor((DblX - m.xll) / m.cell), r = std::floor((m.top() - DblY) / m.cell);
			if (!(c >= 0 && c < m.cols && r >= 0 && r < m.rows))
			{
				throw Failure("The point (" + Text(DblX) + ", " + Text(DblY) + ") lies outside map '" + StgMapName + "'.");
			}
			return m.at(int64_t(c), int64_t(r));
		});
	}

	double mstGetValueIndices(const char* StgMapName, uint32_t LngX, uint32_t LngY)
	{
		return Command([&] {
			Map m = ReadMap(StgMapName);
			if (LngX >= m.cols || LngY >= m.rows)
			{
				throw Failure("Cell (" + std::to_string(LngX) + ", " + std::to_string(LngY) + ") lies outside map '" + StgMapName + "'.");
			}
			return m.at(LngX, LngY);
		});
	}
}
