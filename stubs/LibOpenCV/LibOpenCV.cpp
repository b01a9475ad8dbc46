/* Stand-in for the maker's LibOpenCV.dll (called by BLL.libOpenCV), built by scripts/hosts.sh with
 * g++ on Debian's OpenCV (libopencv-dev, face module) as libLibOpenCV.so, the name Mono probes for
 * "LibOpenCV.dll". One LBPH face model is kept in LibOpenCV.model.yml beside this library.
 * TrainImage(picture path, label) adds the picture, read in grey, under its label (labels are text;
 * the model keeps them as its label infos) and returns 1, or 0 when the picture can't be read.
 * CheckImage(picture path, callback) predicts the picture's label and calls back with the label
 * and the distance (smaller is closer); it doesn't call back when the picture or model is missing. */
#include <dlfcn.h>
#include <string>
#include <vector>
#include <opencv2/core.hpp>
#include <opencv2/imgcodecs.hpp>
#include <opencv2/face.hpp>

typedef void (*CheckCallBack)(const char *label, double distance);

static std::string model_path()
{
    Dl_info info;
    dladdr((void *)model_path, &info);
    std::string lib = info.dli_fname;
    size_t slash = lib.rfind('/');
    return (slash == std::string::npos ? std::string(".") : lib.substr(0, slash)) + "/LibOpenCV.model.yml";
}

static bool exists(const std::string &path)
{
    FILE *f = fopen(path.c_str(), "r");
    if (f) fclose(f);
    return f != 0;
}

extern "C" int TrainImage(const char *picpath, const char *label)
{
    cv::Mat picture = cv::imread(picpath, cv::IMREAD_GRAYSCALE);
    if (picture.empty()) return 0;
    cv::Ptr<cv::face::LBPHFaceRecognizer> model = cv::face::LBPHFaceRecognizer::create();
    std::string path = model_path();
    if (exists(path)) model->read(path);
    cv::Mat labels = model->getLabels();
    int id = -1, next = 0;
    for (int i = 0; i < (int)labels.total(); i++) {
        int l = labels.at<int>(i);
        if (model->getLabelInfo(l) == label) id = l;
        if (l >= next) next = l + 1;
    }
    if (id < 0) id = next;
    model->update(std::vector<cv::Mat>{picture}, std::vector<int>{id});
    model->setLabelInfo(id, label);
    model->write(path);
    return 1;
}

extern "C" void CheckImage(const char *path, CheckCallBack cb)
{
    cv::Mat picture = cv::imread(path, cv::IMREAD_GRAYSCALE);
    std::string file = model_path();
    if (picture.empty() || !exists(file)) return;
    cv::Ptr<cv::face::LBPHFaceRecognizer> model = cv::face::LBPHFaceRecognizer::create();
    model->read(file);
    int label = -1;
    double distance = 0;
    model->predict(picture, label, distance);
    cb(model->getLabelInfo(label).c_str(), distance);
}
